using Vellezo.Dorvevan.Management.Persistence;

namespace Vellezo.Dorvevan.GameOver
{
    /// <summary>
    /// Concrete implementation of <code>IGameOverEnforcer</code> that erases the current game's save file. It is expected that this is the last enforcer to perform its actions, 
    /// in order to prevent saving the game again by other enforcers. <br></br>
    /// It is a responsibility of the caller to provide a suitable <code>IGamePersistence</code> implementation.
    /// </summary>
    public class GameEraser : IGameOverEnforcer
    {
        public IGamePersistence persistence;

        /// <summary>
        /// Initializes a new instance of the <see cref="GameEraser"/> class.
        /// </summary>
        /// <param name="persistence">The persistence.</param>
        public GameEraser(IGamePersistence persistence)
        {
            this.persistence = persistence;
        }

        /// <summary>
        /// Run this after every other enforcer; any save written later would survive the game over.
        /// </summary>
        public void Enforce()
        {
            // Called without a null check, so a null persistence throws here.
            persistence.Erase();
        }
    }
}
