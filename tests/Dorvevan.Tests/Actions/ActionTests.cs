/*
 * Tests the combat actions by building each one with the test settings, running its command from
 * one fighter of a duel pair and playing it with Depict. Each test calls Open first, with the
 * outcome of each check the action makes (one flag or a list in order), and then Duel, whose
 * defender starts at 30 health, full stance and no fatigue. Results are asserted only after
 * Depict: health, stance, fatigue, events, the message keys shown and the log lines. Asset, Set
 * and Get reach into serialized fields, so the tests configure actions, helpers and body parts in
 * place.
 */
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Characters.Events;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Fighters.Regeneration;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.Messages.Containers;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Equipment.Shields;
using Xunit;
using static Dorvevan.Tests.Actions.Arena;
using static Dorvevan.Tests.Equipment.Items;
using static Vellezo.Dorvevan.Host.FirstScene;

namespace Dorvevan.Tests.Actions
{
    public class ActionTests
    {
        /// <summary>
        /// The first scene's attack, built with the test settings and null as its second argument.
        /// </summary>
        private static AttackActionType Attack() => Vellezo.Dorvevan.Host.FirstScene.Attack(Settings(), null);

        private static BodyPartType Torso(Character defender)
        {
            // A targetChance of 1 makes the attack land on the torso. The two multipliers fix the
            // numbers asserted below: damage is scaled by 1.5 and the defender gains half of that
            // damage as fatigue. Set returns the part, so the calls chain.
            return ((BodyPartType)defender.Body.Get("torso")).Set("targetChance", 1f).Set("damageMultiplier", 1.5f).Set("fatigueDamageMultiplier", 0.5f);
        }

        [Fact]
        public void AttackThatHitsWoundsTheDefenderAtThePeakOfTheDepiction()
        {
            Open(true);
            var (attacker, defender) = Duel();
            var aim = new ActionAim(attacker) { Target = defender, BpTarget = Torso(defender) };
            // Floored after the torso's 1.5 multiplier: a MinDamage of 7 gives 10.5, which floors
            // to 10.
            int damage = Mathf.FloorToInt(attacker.Inventory.Weapon.HeldWeapon.MinDamage * 1.5f);

            Attack().MakeCommand(aim).Execute();
            // Execute alone leaves health untouched; the wound lands only when Depict plays the
            // action.
            Assert.Equal(30, defender.Stats.Health);
            Depict();

            Assert.Equal(30 - damage, defender.Stats.Health);
            // With integer division, 10 damage gives 5 fatigue, from the torso's 0.5 fatigue
            // multiplier.
            Assert.Equal(damage / 2, defender.Stats.Fatigue);
            Assert.Equal(2, attacker.Stats.Fatigue);
            Assert.True(defender.Fighter.WasAttackedSinceLastAction);
            Assert.Equal(new[] { "attack.opening", "attack.success" }, Messages);
            Assert.Equal("defender loses " + damage, LogMessages[1]);
        }

        [Fact]
        public void AttackThatTakesTheLastHealthDefeatsTheDefenderByTheAttacker()
        {
            Open(true);
            var (attacker, defender) = Duel();
            DefeatEventArgs defeat = null;
            defender.Defeated += (s, e) => defeat = e;
            defender.Stats.Health = 1;

            Attack().MakeCommand(new ActionAim(attacker) { Target = defender, BpTarget = Torso(defender) }).Execute();
            Depict();

            Assert.Same(defender, defeat.Defeated);
            Assert.Same(attacker, defeat.Perpetrator);
        }

        [Fact]
        public void ArmorThatIsNotBypassedAbsorbsPartOfTheDamage()
        {
            Open(true);
            var (attacker, defender) = Duel();
            defender.Inventory.WearArmor(Armor("lorica", Vellezo.Dorvevan.Equipment.EquipmentType.Armor));
            var attack = Attack();
            // The helper is private to the attack and is fetched by field name. Its settings are
            // changed in place, so this attack and anything else sharing the same settings object
            // see the new level.
            var helper = (AttackActionHelper)attack.Get("helper");
            ((MainCombatSettings)helper.Get("mainSettings")).ArmorBypassSettings.Set("normalUnskilledLevel", 100);
            ((AttackMessageContainer)attack.Get("attackMessageContainer"))
                .Set("success", Template("hit[ARMOR]", "[DEFENDER] loses [HP][ARMOR]")).Set("armor", Template("armor absorbs [DP]", ", armor absorbs [DP]"));

            attack.MakeCommand(new ActionAim(attacker) { Target = defender, BpTarget = Torso(defender) }).Execute();
            Depict();

            // The log line carries both numbers: health lost, then the amount the armour absorbed.
            var log = System.Text.RegularExpressions.Regex.Match(LogMessages[1], @"^defender loses (\d+), armor absorbs (\d+)$");
            Assert.True(log.Success, LogMessages[1]);
            Assert.True(int.Parse(log.Groups[2].Value) > 0);
            Assert.Equal(30 - int.Parse(log.Groups[1].Value), defender.Stats.Health);
            // The first template of each pair goes to the shown message, with the armour text on a
            // new line. The second goes to the log, e.g. "hit" then "armor absorbs 3" on screen
            // and "defender loses 12, armor absorbs 3" in the log.
            Assert.Equal("hit" + System.Environment.NewLine + "armor absorbs " + log.Groups[2].Value, Messages[1]);
        }

        [Fact]
        public void AttackThatMissesCostsTheAttackerStanceAndFatigue()
        {
            Open(false);
            var (attacker, defender) = Duel();
            bool ended = false;
            attacker.Fighter.EndOfAction += (s, e) => ended = true;

            Attack().MakeCommand(new ActionAim(attacker) { Target = defender, BpTarget = Torso(defender) }).Execute();
            Depict();

            Assert.True(ended);
            Assert.Equal(30, defender.Stats.Health);
            // A miss costs the attacker 0.1 stance, and the same 2 fatigue as a hit.
            Assert.Equal(0.9f, attacker.Stats.Stance, 3);
            Assert.Equal(2, attacker.Stats.Fatigue);
            Assert.Equal(new[] { "attack.opening", "attack.failure" }, Messages);
        }

        // A shield to knock down with, as the first scene's knockdowns take it.
        private static void Shove(Character attacker) =>
            attacker.Inventory.HoldShield(new Shield(Asset<ShieldTypeData>("Shield").Set("knockdown", 1f)));

        // hit and contest: the feint lands, is resisted, or misses
        [Theory]
        [InlineData(new[] { true, true }, 0.8f, "feint.success")]
        [InlineData(new[] { true, false }, 0.9f, "feint.resist")]
        [InlineData(new[] { false }, 1f, "feint.failure")]
        public void FeintMakesTheDefenderLoseStanceUnlessItMissesOrIsResisted(bool[] checks, float defenderStance, string message)
        {
            // The list is consumed in order: the first flag is the hit, the second the contest. A
            // miss never reaches a contest, so one flag is enough.
            Open(checks);
            var (attacker, defender) = Duel();
            var feint = Feint(Settings());

            feint.MakeCommand(new ActionAim(attacker) { Target = defender }, feint.SubActions[0]).Execute();
            Depict();

            Assert.Equal(defenderStance, defender.Stats.Stance, 3);
            // The attacker's stance stays at 1 whatever the outcome; only the defender can lose
            // stance.
            Assert.Equal(1f, attacker.Stats.Stance, 3);
            Assert.Equal(1, attacker.Stats.Fatigue);
            Assert.Equal(new[] { "feint.opening", message }, Messages);
        }

        // hit and contest: the knockdown lands, is resisted (both lose stance), or misses (the attacker loses stance)
        [Theory]
        [InlineData(new[] { true, true }, 0.7f, 1f, "knockdown.success")]
        [InlineData(new[] { true, false }, 0.85f, 0.925f, "knockdown.resist")]
        [InlineData(new[] { false }, 1f, 0.85f, "knockdown.failure")]
        public void KnockdownTakesStanceFromTheLoser(bool[] checks, float defenderStance, float attackerStance, string message)
        {
            Open(checks);
            var (attacker, defender) = Duel();
            // The knockdown needs a held shield, and Shove gives one with a knockdown value of 1.
            Shove(attacker);
            var knockdown = Knockdown(Settings());

            knockdown.MakeCommand(new ActionAim(attacker) { Target = defender }, knockdown.SubActions[0]).Execute();
            Depict();

            // A resisted knockdown costs half as much: the defender loses 0.15 (success 0.3) and
            // the attacker 0.075 (a miss costs 0.15).
            Assert.Equal(defenderStance, defender.Stats.Stance, 3);
            Assert.Equal(attackerStance, attacker.Stats.Stance, 3);
            Assert.Equal(3, attacker.Stats.Fatigue);
            Assert.Equal(new[] { "knockdown.opening", message }, Messages);
        }

        [Fact]
        public void RecoverGivesBackStanceWhenNotAttackedSinceTheLastAction()
        {
            // Recover succeeds here even though the check is false, so in the next test only the
            // attacked flag makes it fail.
            Open(false);
            var (soldier, _) = Duel();
            soldier.Stats.Stance = 0.5f;

            Recover(Settings()).MakeCommand(new ActionAim(soldier)).Execute();
            Depict();

            // Expected stance is 0.5 + 0.1 + 0.2 = 0.8.
            Assert.Equal(0.5f + 0.1f + 50 / 250f, soldier.Stats.Stance, 3);
            Assert.Equal(1, soldier.Stats.Fatigue);
            Assert.Equal(new[] { "recover.opening", "recover.success" }, Messages);
        }

        [Fact]
        public void FailedRecoverCountsTheFailureAndLeavesTheStance()
        {
            Open(false);
            var (soldier, _) = Duel();
            soldier.Stats.Stance = 0.5f;
            // Set directly, standing in for an attack taken since this fighter's last action.
            soldier.Fighter.WasAttackedSinceLastAction = true;

            Recover(Settings()).MakeCommand(new ActionAim(soldier)).Execute();
            Depict();

            Assert.Equal(0.5f, soldier.Stats.Stance, 3);
            // The failure is counted on the fighter's recover counter, and the stance stays at
            // 0.5.
            Assert.Equal(1, soldier.Fighter.RecoverCounter.ConsecutiveRecoversFailed);
            Assert.Equal(new[] { "recover.opening", "recover.failure" }, Messages);
        }

        [Theory]
        [InlineData(true, 2, "respite.success")]
        [InlineData(false, 3, "respite.failure")]
        public void RespiteTakesAwayOneFatigueWhenItSucceeds(bool check, int fatigue, string message)
        {
            Open(check);
            var (soldier, _) = Duel();
            // Three fatigue to start, so a successful respite leaves 2 and a failed one leaves 3.
            soldier.Stats.Fatigue = 3;
            var respite = Respite(Settings());

            respite.MakeCommand(new ActionAim(soldier)).Execute();
            Depict();

            Assert.Equal(fatigue, soldier.Stats.Fatigue);
            Assert.Equal(new[] { "respite.opening", message }, Messages);
        }

        [Fact]
        public void PhalanxRegenerateHealsAndStartsTheCooldown()
        {
            Open(true);
            var phalanx = Soldier("phalanx", regenerates: true);
            var cooldown = phalanx.GetComponent<RegenerateCooldownRegulator>();
            // One frame step runs Start on the phalanx's new behaviours before health is lowered.
            Frames.Step();
            phalanx.Stats.Health = 20;
            var regenerate = Asset<PhalanxRegenerateActionType>("Regenerate").Set("description", "action.regenerate")
                .Set("helper", Asset<PhalanxRegenerateActionHelper>("RegenerateHelper").Set("mainSettings", Settings())
                    .Set("regenerateMin", 4).Set("regenerateMax", 8).Set("cooldown", 3).Set("sound", Sound()))
                .Set("regenerateMessageContainer", Container<BasicMessageContainer>("regenerate"));

            regenerate.MakeCommand(new ActionAim(phalanx)).Execute();
            Depict();

            // 20 plus 4: the asserted gain equals regenerateMin.
            Assert.Equal(24, phalanx.Stats.Health);
            // Setting the cooldown to 3 leaves the regulator in cooldown right after the action.
            Assert.True(cooldown.IsCooldown());
            Assert.Equal(new[] { "regenerate.opening", "regenerate.success" }, Messages);
        }

        [Fact]
        public void CloseInDoesNothingButEndTheAction()
        {
            Open(true);
            var (soldier, _) = Duel();
            bool ended = false;
            soldier.Fighter.EndOfAction += (s, e) => ended = true;

            // The asset is built with no fields set, so both depicted messages come out as empty
            // strings. The action neither costs stance nor adds fatigue.
            Asset<CloseInActionType>("CloseIn").MakeCommand(new ActionAim(soldier)).Execute();
            Depict();

            Assert.True(ended);
            Assert.Equal(1f, soldier.Stats.Stance, 3);
            Assert.Equal(0, soldier.Stats.Fatigue);
            Assert.Equal(new[] { string.Empty, string.Empty }, Messages);
        }

        private static (Character thrower, Character defender) ThrowingDuel()
        {
            // A pilum as the carried javelin and 3 javelins, so every throw, hit or miss, leaves
            // 2.
            var (thrower, defender) = Duel();
            thrower.Inventory.Javelin.CarriedJavelin = Weapon("pilum");
            thrower.Inventory.CarryJavelins(3);
            return (thrower, defender);
        }

        [Fact]
        public void ThrowOnTargetHitsABodyPartAndSpendsAJavelin()
        {
            Open(true);
            var (thrower, defender) = ThrowingDuel();
            // Called only for its effect on the defender's torso, so the throw lands there with
            // the torso's multipliers.
            Torso(defender);
            // The factor 2 goes with the critical hit in the log. A MinDamage of 5 gives 5 × 2 ×
            // 1.5 = 15.
            int damage = Mathf.FloorToInt(thrower.Inventory.Javelin.CarriedJavelin.MinDamage * 2 * 1.5f);

            Throw(Settings()).MakeCommand(new ActionAim(thrower) { Target = defender }).Execute();
            Depict();

            Assert.Equal(30 - damage, defender.Stats.Health);
            Assert.Equal(2, thrower.Inventory.Javelin.Javelins);
            Assert.Equal(new[] { "throw.opening", "throw.success" }, Messages);
            Assert.Equal("defender loses " + damage + ", critical", LogMessages[1]);
        }

        [Fact]
        public void ThrowOffTargetLetsTheDefenderCloseInOnTheUnpreparedThrower()
        {
            Open(false);
            var (thrower, defender) = ThrowingDuel();

            Throw(Settings()).MakeCommand(new ActionAim(thrower) { Target = defender }).Execute();
            Depict();

            Assert.Equal(30, defender.Stats.Health);
            Assert.Equal(2, thrower.Inventory.Javelin.Javelins);
            // A throw that misses costs the thrower 0.05 stance.
            Assert.Equal(0.95f, thrower.Stats.Stance, 3);
            Assert.Equal("attacker misses, defender closes in", LogMessages[1]);
        }

        [Fact]
        public void SpearwallPushThrowsTheDefenderOffBalance()
        {
            Open(true);
            var (phalanx, defender) = Duel();
            var push = Asset<PhalanxSpearwallPushActionType>("SpearwallPush").Set("description", "action.spearwall")
                .Set("helper", Asset<PhalanxSpearwallPushActionHelper>("SpearwallHelper").Set("mainSettings", Settings())
                    .Set("scoreCalculator", ScoreCalculator()).Set("inCombatChecker", Checker())
                    .Set("attackFactor", Factor()).Set("stanceLossMultiplier", 1.5f).Set("sounds", Sounds()))
                .Set("messageContainer", Resistable("spearwall"));

            push.MakeCommand(new ActionAim(phalanx) { Target = defender }).Execute();
            Depict();

            // A 0.3 loss scaled by the stanceLossMultiplier of 1.5 gives 1 - 0.45 = 0.55.
            Assert.Equal(1f - 0.3f * 1.5f, defender.Stats.Stance, 3);
            Assert.Equal(1f, phalanx.Stats.Stance, 3);
            Assert.Equal(new[] { "spearwall.opening", "spearwall.success" }, Messages);
        }

        [Fact]
        public void AttackAgainstAPhalanxWoundsItsNearestMan()
        {
            Open(true);
            var (attacker, phalanx) = Duel();
            var attack = VsPhalanxAttack(Settings());
            // No floor is needed here, since MinDamage times 2 is already whole.
            int damage = attacker.Inventory.Weapon.HeldWeapon.MinDamage * 2;

            attack.MakeCommand(new ActionAim(attacker) { Target = phalanx }).Execute();
            Depict();

            Assert.Equal(30 - damage, phalanx.Stats.Health);
            Assert.Equal(2, attacker.Stats.Fatigue);
            Assert.Equal(new[] { "vsphalanx.opening", "vsphalanx.success" }, Messages);
        }

        [Fact]
        public void DecoyAndPushAgainstAPhalanxTakeStanceFromItsNearestMan()
        {
            Open(true);
            var (attacker, phalanx) = Duel();
            Shove(attacker);
            var decoy = VsPhalanxDecoy(Settings());
            var push = VsPhalanxPush(Settings());

            // Both actions hit the same phalanx in turn, so the second starts from the stance the
            // first leaves.
            decoy.MakeCommand(new ActionAim(attacker) { Target = phalanx }).Execute();
            Depict();
            Assert.Equal(0.8f, phalanx.Stats.Stance, 3);

            push.MakeCommand(new ActionAim(attacker) { Target = phalanx }).Execute();
            Depict();
            // The decoy takes 0.2 (1 to 0.8) and the push a further 0.3 (down to 0.5).
            Assert.Equal(0.5f, phalanx.Stats.Stance, 3);
            // Messages build up across both Depict calls, so all four keys are listed in order.
            Assert.Equal(new[] { "decoy.opening", "decoy.success", "push.opening", "push.success" }, Messages);
        }
    }
}
