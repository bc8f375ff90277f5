/*
 * Re-publishes a player's achievement-relevant events from one component, so achievement code
 * subscribes here and not to the player's many sub-objects. WirePlayer stores the player and
 * attaches a private handler to each source event on the player, its narration reporter, money,
 * decorations case, rank and skills. Each handler raises the matching public event with this
 * broadcaster as sender. Payload-free events are raised with null args, while the decoration,
 * final score and rank events pass their payload through unchanged. OnDestroy detaches the same
 * handlers from the stored player, so it relies on WirePlayer having run first.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Characters.Events;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Achievements
{ // Adapter class for broadcasting player events as per specification
  // This should be the single point where each player characteristic is linked to an achievement;
  // For dynamic evaluation to occcur correctly, this should occur at the start of first play
    public class PlayerBroadcaster : MonoBehaviour, IPlayerBroadcaster
    {
        /// <summary>
        /// Stays null until the first WirePlayer call, and also serves as the flag that wiring has
        /// already happened.
        /// </summary>
        private IPlayer player;

        /// <summary>
        /// Every event of the plain EventHandler type is raised with null as its args, so
        /// subscribers should read nothing from the args.
        /// </summary>
        public event EventHandler CarthagoNova;
        public event EventHandler Disbelief;
        public event EventHandler MasterSpy;
        public event EventHandler ModelCitizenAfrica;
        public event EventHandler ModelCitizenHispania;
        public event EventHandler ModelCitizenMacedonia;
        public event EventHandler Survived;
        public event EventHandler WonFootRace;
        public event EventHandler WonFootRaceElite;
        public event EventHandler WonJavelinContest;
        public event EventHandler WonJavelinContestElite;
        public event EventHandler WonSparringDuel;
        public event EventHandler WonWrestling;
        public event EventHandler KilledChiliarch;
        public event EventHandler KilledGiant;
        public event EventHandler Senator;
        public event EventHandler Consul;
        public event EventHandler MoneyChanged;
        /// <summary>
        /// Carries the Decoration instance that the player's decorations case reported.
        /// </summary>
        public event EventHandler<Decoration> DecorationAdded;
        /// <summary>
        /// Carries the integer score from the player's SurvivingFinalScore event.
        /// </summary>
        public event EventHandler<int> SurvivedWithScore;
        public event EventHandler<RankEventArgs> RankChanged;
        /// <summary>
        /// Raised for both short sword and shield skill changes, so a subscriber cannot tell which
        /// skill moved.
        /// </summary>
        public event EventHandler PlayerSkillChanged;
        public event EventHandler Won;

        /// <summary>
        /// Hooks this broadcaster to a player. Only the first call has any effect.
        /// </summary>
        public void WirePlayer(IPlayer playerCharacter)
        {
            // A second call, even with a different player, returns here and leaves the first
            // player wired, so no handler is attached twice.
            if (player != null) return;
            player = playerCharacter;
            player.NarrationReporter.CarthagoNova += NarrationReporter_CarthagoNova;
            player.NarrationReporter.Disbelief += NarrationReporter_Disbelief;
            player.NarrationReporter.MasterSpy += NarrationReporter_MasterSpy;
            player.NarrationReporter.ModelCitizenAfrica += NarrationReporter_ModelCitizenAfrica;
            player.NarrationReporter.ModelCitizenHispania += NarrationReporter_ModelCitizenHispania;
            player.NarrationReporter.ModelCitizenMacedonia += NarrationReporter_ModelCitizenMacedonia;
            player.NarrationReporter.Survived += NarrationReporter_Survived;
            player.NarrationReporter.WonFootRace += NarrationReporter_WonFootRace;
            player.NarrationReporter.WonFootRaceElite += NarrationReporter_WonFootRaceElite;
            player.NarrationReporter.WonJavelinContest += NarrationReporter_WonJavelinContest;
            player.NarrationReporter.WonJavelinContestElite += NarrationReporter_WonJavelinContestElite;
            player.NarrationReporter.WonSparringDuel += NarrationReporter_WonSparringDuel;
            player.NarrationReporter.WonWrestling += NarrationReporter_WonWrestling;
            player.NarrationReporter.KilledChiliarch += NarrationReporter_KilledChiliarch;
            player.NarrationReporter.KilledGiant += NarrationReporter_KilledGiant;
            player.NarrationReporter.Senator += NarrationReporter_Senator;
            player.NarrationReporter.Consul += NarrationReporter_Consul;
            // Money, DecorationsCase, Rank and Skills are read once here, so the handlers stay on
            // the objects those properties return now; a different object returned later would not
            // be hooked.
            player.Won += Player_Won;
            player.SurvivingFinalScore += Player_SurvivingFinalScore;
            player.Money.WealthChanged += Money_WealthChanged;
            player.DecorationsCase.DecorationAdded += DecorationsCase_DecorationAdded;
            player.Rank.RankChanged += Rank_Changed;
            player.Skills.ShortSwordSkillChanged += Skills_ShortSwordSkillChanged;
            player.Skills.ShieldSkillChanged += Skills_ShieldSkillChanged;
        }

        /// <summary>
        /// Unity calls this when the component is destroyed. Removing the same method groups that
        /// WirePlayer added stops the player's publishers from calling into a destroyed component,
        /// so the two lists must be kept in step.
        /// </summary>
        private void OnDestroy()
        {
            player.NarrationReporter.CarthagoNova -= NarrationReporter_CarthagoNova;
            player.NarrationReporter.Disbelief -= NarrationReporter_Disbelief;
            player.NarrationReporter.MasterSpy -= NarrationReporter_MasterSpy;
            player.NarrationReporter.ModelCitizenAfrica -= NarrationReporter_ModelCitizenAfrica;
            player.NarrationReporter.ModelCitizenHispania -= NarrationReporter_ModelCitizenHispania;
            player.NarrationReporter.ModelCitizenMacedonia -= NarrationReporter_ModelCitizenMacedonia;
            player.NarrationReporter.Survived -= NarrationReporter_Survived;
            player.NarrationReporter.WonFootRace -= NarrationReporter_WonFootRace;
            player.NarrationReporter.WonFootRaceElite -= NarrationReporter_WonFootRaceElite;
            player.NarrationReporter.WonJavelinContest -= NarrationReporter_WonJavelinContest;
            player.NarrationReporter.WonJavelinContestElite -= NarrationReporter_WonJavelinContestElite;
            player.NarrationReporter.WonSparringDuel -= NarrationReporter_WonSparringDuel;
            player.NarrationReporter.WonWrestling -= NarrationReporter_WonWrestling;
            player.NarrationReporter.KilledChiliarch -= NarrationReporter_KilledChiliarch;
            player.NarrationReporter.KilledGiant -= NarrationReporter_KilledGiant;
            player.NarrationReporter.Senator -= NarrationReporter_Senator;
            player.NarrationReporter.Consul -= NarrationReporter_Consul;
            player.Won -= Player_Won;
            player.SurvivingFinalScore -= Player_SurvivingFinalScore;
            player.Money.WealthChanged -= Money_WealthChanged;
            player.DecorationsCase.DecorationAdded -= DecorationsCase_DecorationAdded;
            player.Rank.RankChanged -= Rank_Changed;
            player.Skills.ShortSwordSkillChanged -= Skills_ShortSwordSkillChanged;
            player.Skills.ShieldSkillChanged -= Skills_ShieldSkillChanged;
        }

        /// <summary>
        /// Each forwarding handler uses ?. so that a source event with no subscribers here does
        /// nothing. The original sender and args are replaced by this broadcaster and null.
        /// </summary>
        private void NarrationReporter_CarthagoNova(object sender, EventArgs e)
        {
            CarthagoNova?.Invoke(this, null);
        }

        private void NarrationReporter_Disbelief(object sender, EventArgs e)
        {
            Disbelief?.Invoke(this, null);
        }

        private void NarrationReporter_MasterSpy(object sender, EventArgs e)
        {
            MasterSpy?.Invoke(this, null);
        }

        private void NarrationReporter_ModelCitizenAfrica(object sender, EventArgs e)
        {
            ModelCitizenAfrica?.Invoke(this, null);
        }

        private void NarrationReporter_ModelCitizenHispania(object sender, EventArgs e)
        {
            ModelCitizenHispania?.Invoke(this, null);
        }

        private void NarrationReporter_ModelCitizenMacedonia(object sender, EventArgs e)
        {
            ModelCitizenMacedonia?.Invoke(this, null);
        }

        private void NarrationReporter_Survived(object sender, EventArgs e)
        {
            Survived?.Invoke(this, null);
        }

        private void NarrationReporter_WonFootRace(object sender, EventArgs e)
        {
            WonFootRace?.Invoke(this, null);
        }

        private void NarrationReporter_WonFootRaceElite(object sender, EventArgs e)
        {
            WonFootRaceElite?.Invoke(this, null);
        }

        private void NarrationReporter_WonJavelinContest(object sender, EventArgs e)
        {
            WonJavelinContest?.Invoke(this, null);
        }

        private void NarrationReporter_WonJavelinContestElite(object sender, EventArgs e)
        {
            WonJavelinContestElite?.Invoke(this, null);
        }

        private void NarrationReporter_WonSparringDuel(object sender, EventArgs e)
        {
            WonSparringDuel?.Invoke(this, null);
        }

        private void NarrationReporter_WonWrestling(object sender, EventArgs e)
        {
            WonWrestling?.Invoke(this, null);
        }

        private void NarrationReporter_KilledChiliarch(object sender, EventArgs e)
        {
            KilledChiliarch?.Invoke(this, null);
        }

        private void NarrationReporter_KilledGiant(object sender, EventArgs e)
        {
            KilledGiant?.Invoke(this, null);
        }

        private void NarrationReporter_Senator(object sender, EventArgs e)
        {
            Senator?.Invoke(this, null);
        }

        private void NarrationReporter_Consul(object sender, EventArgs e)
        {
            Consul?.Invoke(this, null);
        }

        /// <summary>
        /// The wealth change details are dropped, so listeners must read the player's money
        /// themselves.
        /// </summary>
        private void Money_WealthChanged(object sender, EventArgs e)
        {
            MoneyChanged?.Invoke(this, null);
        }

        private void Player_Won(object sender, EventArgs e)
        {
            Won?.Invoke(this, null);
        }

        /// <summary>
        /// Forwards the final score unchanged, e.g. a score of 120 reaches SurvivedWithScore
        /// listeners as 120.
        /// </summary>
        private void Player_SurvivingFinalScore(object sender, int e)
        {
            SurvivedWithScore?.Invoke(this, e);
        }

        private void DecorationsCase_DecorationAdded(object sender, Decoration e)
        {
            DecorationAdded?.Invoke(this, e);
        }

        private void Rank_Changed(object sender, RankEventArgs e)
        {
            RankChanged?.Invoke(this, e);
        }

        /// <summary>
        /// This handler and the shield handler below feed the same merged PlayerSkillChanged event.
        /// </summary>
        private void Skills_ShortSwordSkillChanged(object sender, EventArgs e)
        {
            PlayerSkillChanged?.Invoke(this, null);
        }

        private void Skills_ShieldSkillChanged(object sender, EventArgs e)
        {
            PlayerSkillChanged?.Invoke(this, null);
        }
    }
}
