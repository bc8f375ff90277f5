namespace Vellezo.Dorvevan.Management
{
    /// <summary>
    /// Loads a scene.
    /// </summary>
    public interface ISceneChanger
    {
        void LoadScene(string sceneName);
    }
}
