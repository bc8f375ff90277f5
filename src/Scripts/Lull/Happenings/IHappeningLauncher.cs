/*
 * Starts a happening through its single parameterless Launch method.
 */
namespace Vellezo.Dorvevan.Lull.Happenings
{
    public interface IHappeningLauncher
    {
        void Launch();
    }
}
