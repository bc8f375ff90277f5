namespace Vellezo.Dorvevan.Characters.Training
{
    /// <summary>
    /// Where the player focuses his sparring: sword, shield or both.
    /// </summary>
    public interface ISparringFocus
    {
        float GetSwordFocusCoefficient();

        float GetShieldFocusCoefficient();
    }
}
