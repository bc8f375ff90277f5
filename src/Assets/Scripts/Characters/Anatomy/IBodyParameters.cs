namespace Vellezo.Dorvevan.Characters.Anatomy
{
    /// <summary>
    /// Natural offensive parameters of a body, used when no weapon is held.
    /// </summary>
    public interface IBodyParameters
    {
        int Reach { get; }

        /// <summary>
        /// Lower bound of the unarmed damage range; MaxDamage is the upper bound.
        /// </summary>
        int MinDamage { get; }

        int MaxDamage { get; }

        int AntiArmor { get; }

        float Handiness { get; }

        float KnockdownCoeff { get; }
    }
}
