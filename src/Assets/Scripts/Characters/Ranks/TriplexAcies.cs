/*
 * Exposes three compile-time string constants so callers share a single spelling of each name.
 */
namespace Vellezo.Dorvevan.Characters.Ranks
{

    public class TriplexAcies
    {
        public const string HASTATI = "Hastati";
        public const string PRINCIPES = "Principes";
        public const string TRIARII = "Triarii";
    }

}
