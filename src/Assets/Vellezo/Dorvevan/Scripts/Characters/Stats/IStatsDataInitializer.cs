/*
 * Interface with no members; implementers take on no methods through it.
 */
namespace Vellezo.Dorvevan.Characters.Stats {
    public interface IStatsDataInitializer {
    }
}
