/*
 * Restores a SavedPlayer onto an existing PlayerCharacter in place, writing the same fields
 * PlayerDataSaver saves: name, rank, Acies, Scrt, wealth, attributes and their initial values,
 * skills, stats, opinions, trackers and enhancement flags.
 */
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Characters.Persistence
{
    /// <summary>
    /// Puts back on the player the data of a saved game.
    /// </summary>
    public static class PlayerDataLoader
    {
        public static void LoadData(PlayerCharacter player, SavedPlayer playerData)
        {
            player.OverrideCharName(playerData.PlayerName);
            player.Rank.OverrideRank(playerData.Rank);
            player.Rank.OverrideAcies(playerData.Acies);
            player.OverrideScrt(playerData.Scrt);
            player.Money.OverrideMoney(playerData.Wealth);

            player.Attributes.OverrideAttributes(playerData.Attributes);
            // The initial attribute values are registered separately from the current attributes
            // restored just above.
            player.RegisterExercisableAttributesStartingValues(playerData.InitialAttributes);
            player.Skills.OverrideSkills(playerData.Skills);
            player.Stats.OverrideStats(playerData.Stats);
            player.OverrideOpinions(playerData.Opinions);

            player.UsedHappenings.LoadData(playerData.UsedHappenings);
            player.ActivityTracker.LoadData(playerData.ActivityTracker);
            player.DefeatedEnemies.LoadData(playerData.DefeatedEnemies);

            // The enhancement flags are set one by one on the player's existing PlayerEnhancement
            // rather than replacing that object.
            SavedPlayerEnhancement enhancement = playerData.PlayerEnhancement;
            player.PlayerEnhancement.HasSpentPoints = enhancement.HasSpentPoints;
            player.PlayerEnhancement.NaturalSwordsman = enhancement.NaturalSwordsman;
            player.PlayerEnhancement.ShieldMaster = enhancement.ShieldMaster;
        }
    }
}
