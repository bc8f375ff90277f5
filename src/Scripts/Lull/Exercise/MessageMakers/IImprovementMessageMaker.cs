using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Lull.Exercise.MessageMakers
{
    /// <summary>
    /// Composes the message telling that the exercised value has improved.
    /// </summary>
    public interface IImprovementMessageMaker
    {
        string MakeMessage(ILocalizer translator);
    }
}
