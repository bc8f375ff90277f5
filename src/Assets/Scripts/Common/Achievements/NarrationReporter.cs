/*
 * A MonoBehaviour that turns narrative milestones into events. Each of the seventeen events has
 * exactly one matching On method that raises it, with this component as sender and null as the
 * event arguments, so handlers must not read the arguments. Raising an event that has no
 * subscribers does nothing. Handlers run synchronously inside the On call, so an exception thrown
 * by a handler propagates to that caller and skips any handlers after it.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Achievements
{
    public class NarrationReporter : MonoBehaviour, INarrationReporter
    {
        /// <summary>
        /// Plain EventHandler events: the event name is the only information a subscriber receives.
        /// </summary>
        public event EventHandler CarthagoNova;
        public event EventHandler ModelCitizenHispania;
        public event EventHandler ModelCitizenAfrica;
        public event EventHandler ModelCitizenMacedonia;
        public event EventHandler WonFootRace;
        public event EventHandler WonFootRaceElite;
        public event EventHandler WonJavelinContest;
        public event EventHandler WonJavelinContestElite;
        public event EventHandler WonWrestling;
        public event EventHandler WonSparringDuel;
        public event EventHandler MasterSpy;
        public event EventHandler Survived;
        public event EventHandler Disbelief;
        public event EventHandler KilledChiliarch;
        public event EventHandler KilledGiant;
        public event EventHandler Senator;
        public event EventHandler Consul;

        public void OnCarthagoNova()
        {
            // The null-conditional call skips the raise when nobody has subscribed, instead of
            // throwing.
            CarthagoNova?.Invoke(this, null);
        }

        public void OnModelCitizenHispania()
        {
            ModelCitizenHispania?.Invoke(this, null);
        }

        public void OnModelCitizenAfrica()
        {
            ModelCitizenAfrica?.Invoke(this, null);
        }

        public void OnModelCitizenMacedonia()
        {
            ModelCitizenMacedonia?.Invoke(this, null);
        }

        /// <summary>
        /// Nothing stops a repeat: every call invokes the subscribers again, so handlers must cope
        /// with being raised more than once.
        /// </summary>
        public void OnSurvived()
        {
            Survived?.Invoke(this, null);
        }

        public void OnWonFootRace()
        {
            WonFootRace?.Invoke(this, null);
        }

        public void OnWonFootRaceElite()
        {
            WonFootRaceElite?.Invoke(this, null);
        }

        public void OnWonJavelinContest()
        {
            WonJavelinContest?.Invoke(this, null);
        }

        public void OnWonJavelinContestElite()
        {
            WonJavelinContestElite?.Invoke(this, null);
        }

        public void OnWonWrestling()
        {
            WonWrestling?.Invoke(this, null);
        }

        public void OnWonSparringDuel()
        {
            WonSparringDuel?.Invoke(this, null);
        }

        public void OnMasterSpy()
        {
            MasterSpy?.Invoke(this, null);
        }

        public void OnDisbelief()
        {
            Disbelief?.Invoke(this, null);
        }

        public void OnKilledChiliarch()
        {
            KilledChiliarch?.Invoke(this, null);
        }

        public void OnKilledGiant()
        {
            KilledGiant?.Invoke(this, null);
        }

        public void OnSenator()
        {
            Senator?.Invoke(this, null);
        }

        /// <summary>
        /// Same pattern as the others: subscribers are invoked in the order they were added.
        /// </summary>
        public void OnConsul()
        {
            Consul?.Invoke(this, null);
        }
    }
}
