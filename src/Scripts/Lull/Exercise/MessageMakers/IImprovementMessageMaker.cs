/*
 * Turns an improvement into a string for the player, using the given localizer.
 */
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Lull.Exercise.MessageMakers
{
    public interface IImprovementMessageMaker
    {
        string MakeMessage(ILocalizer translator);
    }
}
