/*
 * Sets up a container with the fighter UI it receives.
 */
namespace Vellezo.Dorvevan.Combat.UI
{
    public interface IFighterContainer
    {
        void SetUp(FighterUI fighterUI);
    }
}
