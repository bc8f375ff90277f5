/*
 * Plays a transition narration when the scene starts. Once a dialogue conversation finishes, it
 * hands LoadNextScene as a callback to an end processor, which decides when the next scene loads.
 * The processor comes from a component on the same object, or a plain one when none is found.
 */
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.Dialogue;
using System;
using UnityEngine;
namespace Vellezo.Dorvevan.Management
{
    public class Interlude : MonoBehaviour
    {
        [SerializeField]
        Narration transitionNarration;

        [SerializeField]
        SceneField nextScene;

        IInterludeEndProcessor interludeEndProcessor;

        private void Awake()
        {
            interludeEndProcessor = GetComponent<IInterludeEndProcessor>() ?? new PlainInterludeEndProcessor();
            DialogueManagerConversationListener.ConversationFinished += DialogueManagerConversationListener_ConversationFinished;
        }
        
        private void Start()
        {
            transitionNarration.StartNarration();
        }

        private void OnDestroy()
        {
            // The conversation event is static, so without this removal it would keep calling into
            // this component after it is destroyed.
            DialogueManagerConversationListener.ConversationFinished -= DialogueManagerConversationListener_ConversationFinished;
        }

        private void DialogueManagerConversationListener_ConversationFinished(object sender, EventArgs e)
        {
            interludeEndProcessor.Process(LoadNextScene);
        }

        private void LoadNextScene()
        {
            // Loads by the scene field's name through whichever scene changer the locator
            // currently holds.
            GameManagementLocator.SceneChanger.LoadScene(nextScene.SceneName);
        }

        private void OnValidate()
        {
        }
    }
}
