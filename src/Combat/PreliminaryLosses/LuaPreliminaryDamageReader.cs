/*
 * A class with no members that implements the member-less IPreliminaryDamageReader.
 */
namespace Vellezo.Dorvevan.Combat.PreliminaryLosses
{
    public class LuaPreliminaryDamageReader : IPreliminaryDamageReader
    {
    }
}
