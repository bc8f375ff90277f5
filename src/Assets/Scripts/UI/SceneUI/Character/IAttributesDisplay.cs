/*
 * Receives the eight attribute values to show; Quickness and Awareness also take a plain value,
 * matching the penalty-free variants in IAttributeSet.
 */
namespace Vellezo.Dorvevan.Characters.UI
{
    public interface IAttributesDisplay
    {
        void SetStrength(int value);
        void SetEndurance(int value);
        void SetConstitution(int value);
        void SetQuickness(int value, int valuePlain);
        void SetCoordination(int value);
        void SetCharisma(int value);
        void SetAwareness(int value, int valuePlain);
        void SetIntellect(int value);
    }
}
