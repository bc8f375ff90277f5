/*
 * Pairs seventeen feat events with seventeen On methods named after them, so that narration can
 * call a method and achievement code can subscribe to an event. Implementers link each method to
 * its event.
 */
using System;

namespace Vellezo.Dorvevan.Common.Achievements
{
    /// <summary>
    /// Reports the feats of the player told by the narration, so that achievements can be granted.
    /// </summary>
    public interface INarrationReporter
    {
        /// <summary>
        /// Plain EventHandler events carry nothing beyond the sender.
        /// </summary>
        event EventHandler CarthagoNova;
        event EventHandler ModelCitizenHispania;
        event EventHandler ModelCitizenAfrica;
        event EventHandler ModelCitizenMacedonia;
        event EventHandler WonFootRace;
        event EventHandler WonFootRaceElite;
        event EventHandler WonJavelinContest;
        event EventHandler WonJavelinContestElite;
        event EventHandler WonWrestling;
        event EventHandler WonSparringDuel;
        event EventHandler MasterSpy;
        event EventHandler Survived;
        event EventHandler Disbelief;
        event EventHandler KilledChiliarch;
        event EventHandler KilledGiant;
        event EventHandler Senator;
        event EventHandler Consul;

        /// <summary>
        /// OnSurvived stands in a different place than the Survived event, so pair members by name,
        /// not by order.
        /// </summary>
        void OnCarthagoNova();
        void OnModelCitizenHispania();
        void OnModelCitizenAfrica();
        void OnModelCitizenMacedonia();
        void OnSurvived();
        void OnWonFootRace();
        void OnWonFootRaceElite();
        void OnWonJavelinContest();
        void OnWonJavelinContestElite();
        void OnWonWrestling();
        void OnWonSparringDuel();
        void OnMasterSpy();
        void OnDisbelief();
        void OnKilledChiliarch();
        void OnKilledGiant();
        void OnSenator();
        void OnConsul();
    }
}
