namespace Vellezo.Dorvevan.GameOver
{
    /// <summary>
    /// Performs one of the actions that a game over requires.
    /// </summary>
    public interface IGameOverEnforcer
    {
        void Enforce();
    }
}
