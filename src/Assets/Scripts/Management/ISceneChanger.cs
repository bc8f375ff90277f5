/*
 * Contract for switching to another scene, identified by its name.
 */
namespace Vellezo.Dorvevan.Management
{
    public interface ISceneChanger
    {
        void LoadScene(string sceneName);
    }
}
