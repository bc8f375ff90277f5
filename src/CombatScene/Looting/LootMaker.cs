/*
 * Base asset type for creating loot; each subclass decides what MakeLoot puts in it.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Looting
{
    public abstract class LootMaker : ScriptableObject
    {
        public abstract ILoot MakeLoot();
    }
}
