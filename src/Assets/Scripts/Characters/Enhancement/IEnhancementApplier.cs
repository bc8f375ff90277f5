namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public interface IEnhancementApplier
    {
        void ApplyEnhancement(IPlayer player);
    }
}
