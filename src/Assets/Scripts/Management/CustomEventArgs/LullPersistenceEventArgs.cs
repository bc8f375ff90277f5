/*
 * Event payload that carries a single LullPersistence object, set in the constructor and readable
 * by handlers.
 */
using Vellezo.Dorvevan.Management.Persistence;
using System;

namespace Vellezo.Dorvevan.Management.CustomEventArgs
{
    public class LullPersistenceEventArgs : EventArgs
    {
        public LullPersistenceEventArgs(LullPersistence lullPersistence)
        {
            LullPersistence = lullPersistence;
        }

        public LullPersistence LullPersistence { get; private set; }
    }
}
