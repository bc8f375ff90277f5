/*
 * Hands out the ICharacter on the same object, so other components can reach it through a
 * serialized reference to this loader.
 */
using Vellezo.Dorvevan.Characters;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Wimpy
{
    [RequireComponent(typeof(ICharacter))]
    public class WimpyCharacterDataLoader : MonoBehaviour
    {
       public ICharacter GetCharacter()
        {
            return GetComponent<ICharacter>();
        }
    }
}
