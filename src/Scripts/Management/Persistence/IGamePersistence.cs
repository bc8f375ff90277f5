using Vellezo.Dorvevan.Characters.Decorations;

namespace Vellezo.Dorvevan.Management.Persistence
{
    /// <summary>
    /// Saves and erases the game, and keeps track of the persistences of the ongoing levels.
    /// </summary>
    public interface IGamePersistence
    {
        void Save();
        void Erase();
        void RegisterLullPersistence(LullPersistence lullPersistence);
        /// <summary>
        /// Takes no argument, so one lull persistence is held at a time, as with battle.
        /// </summary>
        void UnRegisterLullPersistence();
        void RegisterBattlePersistence(BattlePersistence battlePersistence);
        void UnRegisterBattlePersistence();
        Decoration GetDecoration(string decorationId);
    }
}
