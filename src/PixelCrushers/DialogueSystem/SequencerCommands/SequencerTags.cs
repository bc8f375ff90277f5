namespace Vellezo.Dorvevan.Dialogue.Extentions
{

    /// <summary>
    /// Provides the tags to locate objects relevant to sequencer commands.
    /// </summary>
    public class SequencerTags
    {
        /// <summary>
        /// Must equal the Unity tag on the object that holds MainDialoguePanel and DialogueJukebox,
        /// since sequencer commands locate it with FindGameObjectWithTag.
        /// </summary>
        public const string MAIN_DIALOGUE_TAG = "MainDialogue";
    }

}
