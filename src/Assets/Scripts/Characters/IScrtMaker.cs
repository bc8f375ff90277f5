/*
 * Produces a string value through one parameterless method, GenerateScrt.
 */
namespace Vellezo.Dorvevan.Characters
{
    public interface IScrtMaker
    {
        string GenerateScrt();
    }
}
