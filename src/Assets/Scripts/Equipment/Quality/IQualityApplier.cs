/*
 * Declares an interface with no members, usable only as a type marker.
 */
namespace Vellezo.Dorvevan.Equipment.Quality
{
    public interface IQualityApplier
    {
    }
}
