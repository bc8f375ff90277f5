/*
 * Shows a character's mood as a named status slider plus a text description. Awake gives the
 * slider its bounds and label once, and SetMood then pushes each new value to both widgets so they
 * stay in step.
 */
using Vellezo.Dorvevan.Characters.UI.Status;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    public class SliderStatsDisplay : MonoBehaviour, IStatsDisplay
    {
        [SerializeField] CharacterLimitsSettings characterLimits = default;
        [SerializeField] StatusSlider moodStatusSlider = default;
        [SerializeField] MoodTextDisplay moodLevelDescription = default;
        [SerializeField] string moodName = default;


        // ---
        // PUBLIC METHODS
        // ---
        public void SetMood(int value)
        {
            moodStatusSlider.SetValue(value);
            moodLevelDescription.SetMoodText(value);
        }
        
        
        // ---
        // PRIVATE METHODS
        // ---

        
        void Awake()
        {
            // Bounds and name are set once here, before any SetMood call can arrive, so later
            // values land in a slider that already knows its range.
            moodStatusSlider.InitBoundaries(characterLimits.MinValue, characterLimits.MaxValue);
            moodStatusSlider.SetName(moodName);
        }

        
        
        // ---
        // EDITOR
        // ---

        void OnValidate()
        {
            
        }
        
    }
    

    
    
}
