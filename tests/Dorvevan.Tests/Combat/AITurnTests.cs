/*
 * Checks how an AI-driven enemy picks its actions and targets. Settings() builds a fresh
 * AISettings asset that the first and last tests use. The first test only gets a command after the
 * stage is stepped, not from Act itself. The middle tests call conducts directly: ComplexConduct
 * maps a chance to a coefficient band, RouletteConduct fails while the regeneration regulator has
 * a cooldown, and OpponentChoiceConduct picks among opponents. Each test builds its own fighters
 * through Arena and its own assets through Scene.Asset.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.AI;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Fighters.Regeneration;
using Vellezo.Dorvevan.Rng;
using Dorvevan.Tests.Characters;
using Xunit;
using static Dorvevan.Tests.Combat.Scene;

namespace Dorvevan.Tests.Combat
{
    public class AITurnTests
    {
        /// <summary>
        /// A new asset on each call, so no test sees another's conduct objects. The recover
        /// conduct's values (0.5, 0.5 and a stance of 0.3) are what the two stance cases of the
        /// first theory are judged against. The same discard threshold of 0.5 is set on both the
        /// opponent-choice conduct and the settings.
        /// </summary>
        private static AISettings Settings() => Asset<AISettings>(s => s
            .Set("recoverConduct", Asset<RecoverConduct>(r => r.Set("weightOneStance", 0.5f).Set("lowestStanceMultiplier", 0.5f).Set("stanceToIgnoreOpponents", 0.3f)))
            .Set("opponentChoiceConduct", Asset<OpponentChoiceConduct>(o => o.Set("charLimitsSettings", Dorvevan.Tests.Characters.World.Limits()).Set("discardProportionThreshold", 0.5f)))
            .Set("discardProportionThreshold", 0.5f));

        /// <summary>
        /// At stance 0.3 the enemy recovers; at full stance 1 it issues the null command. The
        /// chosen command is compared by its class name.
        /// </summary>
        [Theory]
        [InlineData(0.3f, "RecoverActionCommand")]
        [InlineData(1f, "NullActionCommand")]
        public void AnAIFighterChoosesAmongItsAvailableActionsAfterAPause(float stance, string chosenCommand)
        {
            var player = Arena.Player<UIActionHandler>();
            // Recover is the only accessible action, so the choice can only be between recovering
            // and the null command.
            var actions = Asset<ActionTypes>(a => a.Set("actions", new List<ActionType> { Vellezo.Dorvevan.Host.FirstScene.Recover(Tests.Actions.Arena.Settings()) }));
            var enemy = Arena.Npc<AIActionHandler>("Enemy", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword),
                h => h.Set("aiSettings", Settings()).Set("accessibleActions", actions));
            // Prepares both sides, so the enemy has the player as its one opponent before it acts.
            Arena.Face(player, enemy);
            enemy.Stats.Stance = stance;
            CommandEventArgs command = null;
            enemy.ActionHandler.Command += (s, e) => command = e;

            // Act raises no command on its own: the choice comes only after frames pass, which is
            // the pause named in the test.
            enemy.ActionHandler.Act();
            Assert.Null(command);
            // Steps frames until the handler's Command event has set the captured arguments.
            Management.Stage.StepUntil(() => command != null);

            Assert.Equal(chosenCommand, command.ActionCommand.GetType().Name);
        }

        /// <summary>
        /// Chance 0.95 is above excellentChance 0.9 and gives 3. Chance 0.7 lies between goodChance
        /// 0.6 and 0.9 and gives 2. Chance 0.4 is below 0.6 and falls back to the base coefficient
        /// 1.
        /// </summary>
        [Theory]
        [InlineData(0.95f, 3f)]
        [InlineData(0.7f, 2f)]
        [InlineData(0.4f, 1f)]
        public void AComplexConductWeighsAnActionByItsChance(float chance, float coefficient)
        {
            var conduct = Asset<ComplexConduct>(c => c.Set("coefficient", 1f)
                .Set("excellentChance", 0.9f).Set("excellentChanceCoefficient", 3f)
                .Set("goodChance", 0.6f).Set("goodChanceCoefficient", 2f));

            Assert.Equal(coefficient, conduct.GetCoefficient(chance));
        }

        [Fact]
        public void ARegenerationIsNeverRolledDuringItsCooldown()
        {
            // With rarity 1 the roulette succeeds here whenever the regulator holds no cooldown.
            var conduct = Asset<RouletteConduct>(c => c.Set("rarity", 1));
            var regulator = World.Make<RegenerateCooldownRegulator>();
            var random = new UnityRandom();

            Assert.True(conduct.Roulette(regulator, random));
            // One cooldown makes the next roll fail, and a single ReduceCooldown brings success
            // back.
            regulator.AddCooldown(1);
            Assert.False(conduct.Roulette(regulator, random));
            regulator.ReduceCooldown();
            Assert.True(conduct.Roulette(regulator, random));
        }

        [Fact]
        public void AnOpponentWithoutStanceIsPreferredAsTarget()
        {
            var player = Arena.Player<UIActionHandler>();
            var shaken = Arena.Npc<AIActionHandler>("Shaken", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            var steady = Arena.Npc<AIActionHandler>("Steady", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            // Only the shaken fighter loses its stance; the steady one keeps the stance set at
            // creation.
            shaken.Stats.Stance = 0f;
            var conduct = (OpponentChoiceConduct)Settings().OpponentChoiceConduct;

            // Twenty selections, each with a new random source, all return the shaken fighter even
            // though the steady one is listed first.
            for (int i = 0; i < 20; i++)
            {
                Assert.Same(shaken, conduct.SelectTarget(new List<ICharacter> { steady, shaken }, new UnityRandom()));
            }
        }
    }
}
