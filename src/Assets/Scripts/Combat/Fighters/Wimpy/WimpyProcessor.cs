/*
 * Punishes a character for staying defensive. After each of the fighter's actions, the current
 * attitude moves the wimpy coefficient; at the end of each turn, a random roll can cost mood and
 * post a log message. The coefficient restarts at the settings' initial value in Awake and
 * whenever the fighter enters combat.
 */
using System;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Wimpy
{
    public class WimpyProcessor : MonoBehaviour
    {
        [SerializeField] WimpySettings settings = default;
        [SerializeField] WimpyCharacterDataLoader characterDataLoader = default;
        

        int wimpyCoefficient;
        IFighter fighter;
        StatSet stats;
        WimpyMessage messageHandler;

        void Awake()
        {
            ResetCoefficient();
        }

        void Start()
        {
            // Done in Start, after every Awake on the object, so the character already exposes its
            // fighter and stats.
            ICharacter character = characterDataLoader.GetCharacter();
            messageHandler = settings.MakeWimpyMessage(character);
            fighter = character.Fighter;
            stats = character.Stats;

            fighter.EnteringCombat += Fighter_EnteringCombat;
            fighter.EndOfAction += Fighter_EndOfAction;
            fighter.EndOfTurn += Fighter_EndOfTurn;
        }


        void Fighter_EnteringCombat(object sender, System.EventArgs e)
        {
            ResetCoefficient();
        }

        void Fighter_EndOfAction(object sender, EventArgs e)
        {
            wimpyCoefficient = settings.GetWimpyCoefficient(stats.Attitude, wimpyCoefficient);
            Debug.Log("Wimpy coefficient: " + wimpyCoefficient);
        }

        void Fighter_EndOfTurn(object sender, EventArgs e)
        {
            // Both checks must pass. The attitude and threshold test runs first, so no random
            // number is drawn when the penalty cannot apply.
            if (settings.IsMoodLossAppliable(stats.Attitude, wimpyCoefficient) 
                && settings.HasMoodLoss(wimpyCoefficient, RandomLocator.RandomGenerator))
            {
                stats.Mood -= settings.MoodPenalty;
                messageHandler.CombatLogMessage(settings.MoodPenalty);
            }
        }

        void ResetCoefficient()
        {
            wimpyCoefficient = settings.InitialWimpyCoefficient;
        }

        void OnValidate()
        {
            
        }
    }
}
