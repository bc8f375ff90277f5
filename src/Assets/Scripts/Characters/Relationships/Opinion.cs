/*
 * Holds one named opinion score clamped to -100..100 and raises OpinionChanged whenever an
 * assignment alters the stored value.
 */
using System;
using UnityEngine;

using Vellezo.Dorvevan.Characters.Events;
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Characters.Relationships
{

    public class Opinion
    {
        public static readonly int Min = -100;
        public static readonly int Max = 100;

        private string nameLocalizationKey;
        private int score;

        public Opinion(string nameLocalizationKey, int score)
        {
            this.NameLocalizationKey = nameLocalizationKey;
            this.Score = score;
        }

        public event EventHandler<ValueChangeEventArgs<int>> OpinionChanged;

        public string NameLocalizationKey { get => this.nameLocalizationKey; set => this.nameLocalizationKey = value; }

        public int Score
        {
            get => this.score;
            set
            {
                // Assigning the current value is a no-op with no event; the constructor runs
                // through here too, so a start value outside the range is clamped.
                if (value != this.score)
                {
                    var oldVal = this.score;
                    this.score = value;
                    this.score = Mathf.Clamp(this.score, Opinion.Min, Opinion.Max);
                    // The args carry the requested change and the applied change: from 90,
                    // assigning 130 gives 40 and 10.
                    this.OpinionChanged?.Invoke(this, new ValueChangeEventArgs<int>(value - oldVal, this.score - oldVal));
                }
            }
        }

        public void OverrideOpinion(SavedOpinion savedOpinion)
        {
            this.NameLocalizationKey = savedOpinion.NameLocalizationKey;
            // Going through the property applies the same clamping and event as any other
            // assignment.
            this.Score = savedOpinion.Score;
        }

    }

}
