/*
 * Builds a SavedPlayer from a PlayerCharacter's current state by packing each component into a
 * save-data type. Attributes, skills, stats and opinions go into new value objects, while the
 * happenings, activity and defeated-enemies trackers each produce their own save data.
 * PlayerDataLoader.LoadData reads the same fields back.
 */
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Characters.Persistence
{
    /// <summary>
    /// Takes the data of the player that goes into a saved game.
    /// </summary>
    public static class PlayerDataSaver
    {
        /// <summary>
        /// Reads the live player, so the result reflects its state at the moment of the call.
        /// </summary>
        public static SavedPlayer SaveData(PlayerCharacter player)
        {
            IAttributeSet attributes = player.Attributes;
            // Saving the initial exercisable attribute values lets the loader register them again
            // alongside the current ones.
            InitialExercisableAttributes initialAttributes = player.ExercisableAttributesStartingValues;
            Opinions opinions = player.PlayerOpinions;

            // Both SimpleAttributesInitializer calls take strength, endurance, constitution,
            // quickness, coordination, charisma, awareness and intellect in that positional order;
            // the current values use the QuicknessPlain and AwarenessPlain properties, while the
            // initial ones use Quickness and Awareness.
            return new SavedPlayer
            {
                PlayerName = player.CharName,
                Rank = player.Rank.CurrentRank,
                Acies = player.Rank.Acies,
                Scrt = player.Scrt,
                Wealth = player.Money.Wealth,
                Attributes = new SimpleAttributesInitializer(attributes.Strength, attributes.Endurance,
                    attributes.Constitution, attributes.QuicknessPlain, attributes.Coordination,
                    attributes.Charisma, attributes.AwarenessPlain, attributes.Intellect),
                InitialAttributes = new SimpleAttributesInitializer(initialAttributes.Strength, initialAttributes.Endurance,
                    initialAttributes.Constitution, initialAttributes.Quickness, initialAttributes.Coordination,
                    initialAttributes.Charisma, initialAttributes.Awareness, initialAttributes.Intellect),
                Skills = new PlayerSavedSkills(player.Skills.ShortSword, player.Skills.Javelin, player.Skills.Shield),
                Stats = new SavedStats(player.Stats.Health, player.Stats.Fatigue, player.Stats.Mood, player.Stats.Virtue),
                Opinions = new SavedOpinions(SaveOpinion(opinions.Comrades), SaveOpinion(opinions.Superior), SaveOpinion(opinions.Commander)),
                UsedHappenings = player.UsedHappenings.GetSaveData(),
                ActivityTracker = player.ActivityTracker.MakeSaveData(),
                DefeatedEnemies = player.DefeatedEnemies.MakeSaveData(),
                PlayerEnhancement = new SavedPlayerEnhancement(player.PlayerEnhancement.HasSpentPoints,
                    player.PlayerEnhancement.NaturalSwordsman, player.PlayerEnhancement.ShieldMaster)
            };
        }

        /// <summary>
        /// Only the opinion's localization key and score are kept.
        /// </summary>
        private static SavedOpinion SaveOpinion(Opinion opinion)
        {
            return new SavedOpinion(opinion.NameLocalizationKey, opinion.Score);
        }
    }
}
