namespace Vellezo.Dorvevan.Characters.Attributes
{
    public interface IAttributeDamageMultiplier
    {
        float GetDamageMultiplier(int strengthValue);
        int GetDamage(int strengthValue, int baseDamage);
    }
}
