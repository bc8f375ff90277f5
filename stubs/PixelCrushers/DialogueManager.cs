// Stand-in for the Pixel Crushers Dialogue System: DialogueManager (only what the game calls, and
// PlaySequence, the way the Dialogue System runs a line's sequencer commands).
using System;
using System.Linq;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public static class DialogueManager
    {
        /// <summary>The title of the conversation being played, null when none is.</summary>
        public static string CurrentConversation { get; private set; }

        public static bool IsConversationActive => CurrentConversation != null;

        public static void StartConversation(string title)
        {
            CurrentConversation = title;
            Send("OnConversationStart");
        }

        public static void StopConversation()
        {
            CurrentConversation = null;
            Send("OnConversationEnd");
        }

        /// <summary>
        /// Sends a conversation message (actor: none known) to the Dialogue Manager's object, as Unity's SendMessage does.
        /// The participants are the dialogue database's actors, which are not rebuilt, so no participant gets it.
        /// </summary>
        private static void Send(string message)
        {
            if (DialogueSystemController.instance != null)
            {
                DialogueSystemController.instance.gameObject.SendMessage(message, null);
            }
        }

        /// <summary>Sets the dialogues' language, and the UI's through its localization manager when there is one.</summary>
        public static void SetLanguage(string language)
        {
            if (UILocalizationManager.instance != null)
            {
                UILocalizationManager.instance.currentLanguage = language;
                return;
            }
            Localization.Language = language;
        }

        public static void ResetDatabase(DatabaseResetOptions databaseResetOptions)
        {
            Lua.ResetVariables();
        }

        /// <summary>
        /// Runs a sequence such as "ChangeScene(Lull); AllowSkipping()": each command is the component
        /// SequencerCommand{Name}, added to a GameObject of its own and started by the frames that follow.
        /// </summary>
        public static void PlaySequence(string sequence)
        {
            foreach (var command in sequence.Split(';').Select(c => c.Trim()).Where(c => c.Length > 0))
            {
                var open = command.IndexOf('(');
                var name = (open < 0 ? command : command.Substring(0, open)).Trim();
                var arguments = open < 0 ? string.Empty : command.Substring(open + 1).TrimEnd(')', ' ');
                var type = AppDomain.CurrentDomain.GetAssemblies()
                    .Select(a => a.GetType("PixelCrushers.DialogueSystem.SequencerCommands.SequencerCommand" + name))
                    .FirstOrDefault(t => t != null);
                if (type == null)
                {
                    Debug.LogWarning("Dialogue System: no sequencer command " + name);
                    continue;
                }
                var component = (SequencerCommand)new GameObject("Sequencer: " + name).AddComponent(type);
                component.Initialize(arguments.Length == 0
                    ? new string[0]
                    : arguments.Split(',').Select(a => a.Trim()).ToArray());
            }
        }
    }

    public static class Localization
    {
        public static string Language { get; set; } = string.Empty;
    }
}
