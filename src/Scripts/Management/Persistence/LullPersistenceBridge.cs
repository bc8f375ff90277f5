/*
 * Relays register and unregister requests for a LullPersistence as events, so any listener
 * subscribed to this asset can follow the current field-level persistence.
 */
using Vellezo.Dorvevan.Management.CustomEventArgs;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence
{
    public class LullPersistenceBridge : ScriptableObject
    {
        public LullPersistenceBridge()
        {

        }

        public event EventHandler<LullPersistenceEventArgs> RegisterRequested;
        public event EventHandler UnregisterRequested; 


        public void Register(LullPersistence lullPersistence)
        {
            RegisterRequested?.Invoke(this, new LullPersistenceEventArgs(lullPersistence));
        }

        public void UnRegister()
        {
            // The event args are null, so listeners receive only the sender.
            UnregisterRequested?.Invoke(this, null);
        }

    }
}
