/*
 * Looks up a Decoration by its string identifier.
 */
namespace Vellezo.Dorvevan.Characters.Decorations.Database
{
    public interface IDecorationsDatabase
    {
        Decoration GetDecoration(string decorationId);
    }
}
