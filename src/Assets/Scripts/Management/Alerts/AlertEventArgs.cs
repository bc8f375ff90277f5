/*
 * Holds one alert's data: the text, the forced display time and the callback to run on continue.
 * Each value is set in the constructor and exposed read-only.
 */
using System;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Management.Alerts
{
    public class AlertEventArgs : EventArgs
    {
        public AlertEventArgs(string message, UnityAction actionOnContinue, float forceDisplayTime)
        {
            this.Message = message;
            this.ForceDisplayTime = forceDisplayTime;
            this.ActionOnContinue = actionOnContinue;
        }

        public string Message { get; private set; }
        public float ForceDisplayTime { get; private set; }
        public UnityAction ActionOnContinue { get; private set; }
    }
}
