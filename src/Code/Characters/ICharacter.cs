/*
 * Central character contract that brings together attributes, skills, stats, inventory, fighter,
 * action handler, cover calculation, body and avatar. It also covers defeat handling: a Defeated
 * event, OnDefeat with the perpetrator, Die and RemoveFromGame. IsThePlayer tells the player apart
 * from other characters, and the name can be read raw or localized through a given translator.
 */
using System;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Defeat;
using Vellezo.Dorvevan.Characters.Events;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.Fighters;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Inventory;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters
{
    /// <summary>
    /// A character of the game: the player, an ally or an enemy.
    /// </summary>
    public interface ICharacter
    {
        event EventHandler<DefeatEventArgs> Defeated;

        string CharName { get; set; }

        IAttributeSet Attributes { get; }

        ISkillSet Skills { get; }

        StatSet Stats { get; }

        CharInventory Inventory { get; }

        IFighter Fighter { get; }

        IActionHandler ActionHandler { get; }

        ICoverCalculator CoverCalculator { get; }

        Sprite Avatar { get; }

        IDefeatByPlayerProcessor DefeatByPlayerProcessor { get; }

        IBody Body { get; }

        bool IsThePlayer { get; }

        /// <summary>
        /// Takes the read-only initial values defined by IAttributesInitializer.
        /// </summary>
        void InitAttributes(IAttributesInitializer attrIni);

        void Die();

        void OnDefeat(ICharacter perpetrator);

        void RemoveFromGame();

        string GetLocalizedCharName(ILocalizer translator);
    }
}
