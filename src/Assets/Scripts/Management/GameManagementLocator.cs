/*
 * Static holder for the active scene changer, game persistence and game context overseer. Each
 * Provide method replaces the stored instance and the matching property returns it. Until
 * something is provided a property returns null, so components that use it in their own Awake
 * depend on provision having happened first.
 */
using Vellezo.Dorvevan.Management.Persistence;
namespace Vellezo.Dorvevan.Management
{
    public static class GameManagementLocator
    {
        private static ISceneChanger currentSceneChanger;
        private static IGamePersistence currentGamePersistence;
        private static IGameContextOverseer currentGameContextOverseer;

        public static ISceneChanger SceneChanger
        {
            get { return currentSceneChanger; }
        }

        public static IGamePersistence GamePersistence
        {
            get { return currentGamePersistence; }
        }

        public static IGameContextOverseer GameContextOverseer
        {
            get { return currentGameContextOverseer; }
        }

        public static void ProvideSceneChanger(ISceneChanger sceneChanger)
        {
            currentSceneChanger = sceneChanger;
        }

        public static void ProvideGamePersistence(IGamePersistence gamePersistence)
        {
            currentGamePersistence = gamePersistence;
        }

        public static void ProvideGameContextOverseer(IGameContextOverseer gameContextOverseer)
        {
            currentGameContextOverseer = gameContextOverseer;
        }
    }
}
