/*
 * Marker component with no members. Its RequireComponent attributes declare that the same
 * GameObject must also carry ICharacter, IFighter, IActionHandler and ICombatDepiction components.
 */
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.Fighters;
using Vellezo.Dorvevan.Management;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Characters
{
    [RequireComponent(typeof(ICharacter))]
    [RequireComponent(typeof(IFighter))]
    [RequireComponent(typeof(IActionHandler))]
    [RequireComponent(typeof(ICombatDepiction))]
    public class ActorCharacter : MonoBehaviour
    {
    }
}
