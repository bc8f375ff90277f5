using System;
using UnityEngine;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Events;
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Characters.Stats {

    /// <summary>
    /// Stats Subsystem for Characters
    /// </summary>
    public class StatSet {
        /// <summary>
        /// Mood and Virtue limits are also used by the StatsDataInitializer inspector ranges.
        /// </summary>
        public const int MinMood = 0;
        public const int MaxMood = 100;
        public const int MinVirtue = -100;
        public const int MaxVirtue = 100;
        public const int MinFatigue = 0;
        public const int MaxFatigueLevel = 3;
        public const int MinHealth = 0;
        public const float MinStance = 0f;
        public const float MaxStance = 1f;
        public const float MinAttitude = -0.5f;
        public const float MaxAttitude = 0.5f;
        /// <summary>
        /// Fraction of MaxHealth. DangerousHealthReached fires while health is above 0 and below
        /// 20% of it.
        /// </summary>
        public const float DangerousHealth = 0.2f;
        public const float SeriouslyWounded = 0.5f;

        private int health, maxHealth, fatigue, mood, virtue;
        private float stance;
        private float attitude, stanceCap;
        private IAttributeSet attributes;

        /// <summary>
        /// RestoreAll runs before the Constitution subscription, so the initial MaxHealth comes
        /// from the current value. The attributes keep a reference to this set through the handler.
        /// </summary>
        public StatSet(IAttributeSet attributes, StatsDataInitializer statsInit) {
            this.attributes = attributes;
            RestoreAll(statsInit);
            
            attributes.ConstitutionChanged += Attributes_ConstitutionChanged;
        }

        public int MaxHealth {
            get {
                return maxHealth;
            }
            private set {
                maxHealth = value;
            }
        }
        public int Health {
            get {
                return health;
            }
            set {
                // The event gets the requested change, not the applied one. Example: health 40,
                // MaxHealth 50, set to 70 gives health 50 and an event value of 30.
                int healthChange = value - health;
                // Only the upper bound is applied, so health can go below 0.
                health = Mathf.Min(value, MaxHealth);
                if (HealthChanged != null) {
                    HealthChanged(this, healthChange);
                }
                // Lost fires on every assignment at or below 0, and DangerousHealthReached on
                // every assignment in the danger zone, not only on crossing.
                if (health <= 0) {
                    if (Lost != null) {
                        Lost(this, null);
                    }
                } else if (Health / (float)MaxHealth < DangerousHealth && DangerousHealthReached != null) {
                    DangerousHealthReached(this, null);
                }
            }
        }
        public int Fatigue {
            get {
                return fatigue;
            }
            set {
                fatigue = Mathf.Max(value, MinFatigue);
                if (FatigueChanged != null) {
                    FatigueChanged(this, null);
                }
            }
        }
        public int Mood {
            get {
                return mood;
            }
            set {
                // Compared before clamping, so setting 120 while mood is 100 still raises
                // MoodChanged, with a zero applied change.
                if(value != mood){
                    int oldValue = mood;
                    mood = Mathf.Clamp(value, MinMood, MaxMood);
                    if (MoodChanged != null) {
                        // The arguments are the requested and the applied change. Example: mood 95
                        // set to 110 gives 15 and 5.
                        MoodChanged(this, new ValueChangeEventArgs<int>(value - oldValue, mood - oldValue));
                    }
                }
            }
        }
        public int Virtue {
            get {
                return virtue;
            }
            set {
                virtue = Mathf.Clamp(value, MinVirtue, MaxVirtue);
            }
        }
        public float Stance {
            get {
                return stance;
            }
            set {
                float oldValue = stance;
                // The upper bound is stanceCap, not MaxStance, so a lowered cap limits every later
                // assignment.
                stance = Mathf.Clamp(value, MinStance, stanceCap);
                // Rounded to three decimals. Example: 0.12345 becomes 0.123.
                stance = Mathf.Round(stance * 1000) / 1000;
                if (StanceChanged != null) {
                    // Reports the requested change, not the clamped and rounded one.
                    StanceChanged(this, value - oldValue);
                }
            }
        }
        public float Attitude {
            get {
                return attitude;
            }
            set {
                attitude = Mathf.Clamp(value, MinAttitude, MaxAttitude);
                if (AttitudeChanged != null) {
                    AttitudeChanged(this, null);
                }
            }
        }
        public bool IsWounded {
            get {
                return Health < MaxHealth;
            }
        }
        public bool IsSeriouslyWounded {
            get {
                // Below half of MaxHealth. Example: MaxHealth 50 is serious below 25.
                return Health < MaxHealth * SeriouslyWounded;
            }
        }




        /// <summary>
        /// MaxHealth must be set before Health, because the Health setter caps at MaxHealth.
        /// </summary>
        public void RestoreAll(StatsDataInitializer statsInit) {
            // Mood starts at 0, so an initial Mood of 0 raises no MoodChanged event.
            Mood = statsInit.Mood;
            Virtue = statsInit.Virtue;

            MaxHealth = attributes.Constitution;
            Health = MaxHealth;
            Fatigue = MinFatigue;
            // The cap must be reset before Stance is set, because the setter clamps to stanceCap.
            // In the constructor the cap is still 0.
            ResetStanceCap();
            Stance = MaxStance;
            ResetAttitude();
        }

        /// <summary>
        /// Writes the fields directly, so no clamp applies and no event fires. MaxHealth, stance
        /// and attitude keep their current values.
        /// </summary>
        public void OverrideStats(SavedStats savedStats) {
            mood = savedStats.Mood;
            virtue = savedStats.Virtue;
            fatigue = savedStats.Fatigue;
            health = savedStats.Health;
        }

        /// <summary>
        /// Get the fatigue level of the character, affecting his actions
        /// </summary>
        /// <returns>The fatigue level Fatigue // FatigueLevelSize</returns>
        public int GetFatigueLevel() {
            // Integer division. Example: Endurance 10, fatigue 27 gives level 2, and any value
            // from 30 up gives 3. Endurance 0 throws DivideByZeroException.
            return Mathf.Min(Fatigue / GetFatigueLevelSize(), MaxFatigueLevel);
        }
        /// <summary>
        /// Get the amount of fatigue needed to advance to the next level 
        /// </summary>
        /// <returns>Endurance derived stat</returns>
        public int GetFatigueLevelSize() {
            return attributes.Endurance;
        }

        /// <summary>
        /// Get a coefficient from lerping the stance value to a certain lower bound.
        /// The resulting curve leans the highest at MaxStance
        /// </summary>
        /// <param name="lowerBound">Coefficient lower bound</param>
        /// <returns>1 * n where n is between 0 and 1</returns>
        public float GetStanceCoefficient(float lowerBound) {
            // Stance is squared, so the result stays near lowerBound for low stance. Example:
            // lowerBound 0.5, stance 0.5 gives t 0.25 and 0.625.
            return Mathf.Lerp(lowerBound, 1f, Mathf.Pow(Stance, 2));
        }
        /// <summary>
        /// Revert the attitude back to 0
        /// </summary>
        public void ResetAttitude() {
            Attitude = 0;
        }

        /// <summary>
        /// Recover the Character's <see cref="MaxHealth"/>
        /// </summary>
        public void Heal() {
            Health = MaxHealth;
        }
        /// <summary>
        /// Recover a Constitution proportional amount of health <see cref="Health"/>
        /// </summary>
        /// <param name="recoveryCoefficient">Health Recovery Coefficient</param>
        public void RecoverHealthAfterBattle(float recoveryCoefficient) {
            // Based on Constitution, not MaxHealth, and capped at MaxHealth by the setter.
            Health += Mathf.FloorToInt(attributes.Constitution * recoveryCoefficient);
        }
        /// <summary>
        /// Set the character's health <see cref="Health"/> to 0, dead. 
        /// </summary>
        public void Kill() {
            Health = MinHealth;
        }
        /// <summary>
        /// Revert the character's fatigue to 0. 
        /// </summary>
        public void FullRest() {
            Fatigue = MinFatigue;
        }

        public void ChangeStanceCap(float newCap) {
            stanceCap = newCap;
        }

        public void ResetStanceCap() {
            stanceCap = MaxStance;
        }

        public bool IsAtCapStance() {
            // Approximate comparison, because the setter rounds stance to three decimals.
            return Mathf.Approximately(Stance, stanceCap);
        }
        
        private void Attributes_ConstitutionChanged(object sender, EventArgs e) {
            // The missing health is kept constant. Example: MaxHealth 50, health 40, new
            // Constitution 60 gives health 50. If Constitution drops below the wounds, health goes
            // to 0 or below and Lost fires.
            int wounds = MaxHealth - Health;
            MaxHealth = attributes.Constitution;
            Health = maxHealth - wounds;
        }

        /// <summary>
        /// Invoked when health <see cref="Health"/> is decremented to 0
        /// </summary>
        public event EventHandler Lost;
        /// <summary>
        /// Invoked when health has reached the <see cref="DangerousHealth"/> threshold
        /// </summary>
        public event EventHandler DangerousHealthReached;
        /// <summary>
        /// Invoked when health has changed
        /// </summary>
        public event EventHandler<int> HealthChanged;
        /// <summary>
        /// Invoked when mood has changed
        /// </summary>
        public event EventHandler<ValueChangeEventArgs<int>> MoodChanged;
        /// <summary>
        /// Invoked when the stance has changed
        /// </summary>
        public event EventHandler<float> StanceChanged;
        /// <summary>
        /// Invoked when the fatigue has changed
        /// </summary>
        public event EventHandler FatigueChanged;
        /// <summary>
        /// Invoked when the attitude has changed
        /// </summary>
        public event EventHandler AttitudeChanged;
    }
}
