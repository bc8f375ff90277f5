using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.Messages.Containers;
using Vellezo.Dorvevan.Combat.Sfx;
using Xunit;
using static Dorvevan.Tests.Actions.Arena;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Actions
{
    public class ActionTests
    {
        private static AttackActionType Attack()
        {
            var settings = Settings();
            var helper = Asset<AttackActionHelper>("AttackHelper")
                .Set("mainSettings", settings)
                .Set("scoreCalculator", ScoreCalculator())
                .Set("strengthDamageMultiplier", Asset<StrengthDamageMultiplier>("Strength")
                    .Set("minStrength", 1).Set("minDamageMultiplier", 0.5f).Set("lowStrength", 25).Set("lowDamageMultiplier", 0.75f)
                    .Set("avgStrength", 50).Set("avgDamageMultiplier", 1f).Set("maxStrength", 100).Set("maxDamageMultiplier", 2f).Set("minDamage", 1))
                .Set("armorBypassCalculator", Asset<ArmorBypassCalculator>("Bypass").Set("settings", settings.Get("armorBypassSettings")))
                .Set("attackSounds", Asset<AttackEffectSet>("AttackSounds").Set("hit", Sound()).Set("metalArmorHit", Sound())
                    .Set("nonMetalArmorHit", Sound()).Set("miss", Sound()).Set("block", Sound()));
            var container = Container<AttackMessageContainer>("attack")
                .Set("success", Template("attack.success", "[DEFENDER] loses [HP][ARMOR]"))
                .Set("failure", Template("attack.failure", "[ATTACKER] loses [STANCE]"))
                .Set("armor", Template("attack.armor", "armor absorbs [DP]"));
            return Asset<AttackActionType>("Attack").Set("description", "action.attack")
                .Set("helper", helper).Set("attackMessageContainer", container);
        }

        private static BodyPartType Torso(Character defender)
        {
            return ((BodyPartType)defender.Body.Get("torso")).Set("targetChance", 1f).Set("damageMultiplier", 1.5f);
        }

        [Fact]
        public void AttackThatHitsWoundsTheDefenderAtThePeakOfTheDepiction()
        {
            Open(checksSucceed: true);
            var (attacker, defender) = Duel();
            var aim = new ActionAim(attacker) { Target = defender, BpTarget = Torso(defender) };
            int damage = Mathf.FloorToInt(attacker.Inventory.Weapon.HeldWeapon.MinDamage * 1.5f);

            Attack().MakeCommand(aim).Execute();
            Assert.Equal(30, defender.Stats.Health);
            Depict();

            Assert.Equal(30 - damage, defender.Stats.Health);
            Assert.Equal(2, attacker.Stats.Fatigue);
            Assert.True(defender.Fighter.WasAttackedSinceLastAction);
            Assert.Equal(new[] { "attack.opening", "attack.success" }, Messages);
            Assert.Equal("defender loses " + damage, LogMessages[1]);
        }
    }
}
