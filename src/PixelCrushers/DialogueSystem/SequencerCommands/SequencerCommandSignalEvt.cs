/*
 * Sequencer command that reports a narration event to the current player's INarrationReporter. Its
 * first parameter must equal one of the PARAM_ constant values. Each of the sixteen values maps to
 * exactly one reporter method, and the command ends with Stop whether or not a value matched.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Common.Achievements;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    /// <summary>
    /// Sequencer command to signal that a "narration" event (those recorded to the archivist) happened.
    /// </summary>
    class SequencerCommandSignalEvt : SequencerCommand
    {
        /// <summary>
        /// Sequences must use these string values, not the constant names; for example,
        /// PARAM_CIVIC_HISP is matched by "CIVIC_CROWN_HISP", so changing a value stops any
        /// sequence still using the old text from matching.
        /// </summary>
        public const string PARAM_CARTHAGO_NOVA = "CARTHAGO_NOVA";
        public const string PARAM_MASTER_SPY = "MASTER_SPY";
        public const string PARAM_CIVIC_HISP = "CIVIC_CROWN_HISP";
        public const string PARAM_CIVIC_AFR = "CIVIC_CROWN_AFR";
        public const string PARAM_CIVIC_MAC = "CIVIC_CROWN_MAC";
        public const string PARAM_SURVIVED = "SURVIVED";
        public const string PARAM_RACE_WINNER = "RACE_WINNER";
        public const string PARAM_ELITE_RACE_WINNER = "ELITE_RACE_WINNER";
        public const string PARAM_JAVELIN_WINNER = "JAVELIN_WINNER";
        public const string PARAM_ELITE_JAVELIN_WINNER = "ELITE_JAVELIN_WINNER";
        public const string PARAM_SPARRING_WINNER = "SPARRING_WINNER";
        public const string PARAM_WRESTLE_WINNER = "WRESTLE_WINNER";
        public const string PARAM_KILLED_GIANT = "KILLED_GIANT";
        public const string PARAM_KILLED_CHILIARCH = "KILLED_CHILIARCH";
        public const string PARAM_SENATOR = "SENATOR";
        public const string PARAM_CONSUL = "CONSUL";


        public void Start()
        {
            // The reporter is fetched from the current player before the parameter is read, so a
            // player must be available whenever this command runs.
            INarrationReporter reporter = PlayerLocator.GetPlayer().NarrationReporter;
            string param = GetParameter(0);
            switch (param)
            {
                // Each case calls one reporter method and nothing else, so adding an event takes a
                // new constant, a new case and the matching INarrationReporter method.
                case PARAM_CARTHAGO_NOVA:
                    reporter.OnCarthagoNova();
                    break;

                case PARAM_MASTER_SPY:
                    reporter.OnMasterSpy();
                    break;

                case PARAM_CIVIC_HISP:
                    reporter.OnModelCitizenHispania();
                    break;

                case PARAM_CIVIC_AFR:
                    reporter.OnModelCitizenAfrica();
                    break;

                case PARAM_CIVIC_MAC:
                    reporter.OnModelCitizenMacedonia();
                    break;

                case PARAM_SURVIVED:
                    reporter.OnSurvived();
                    break;

                case PARAM_RACE_WINNER:
                    reporter.OnWonFootRace();
                    break;

                case PARAM_ELITE_RACE_WINNER:
                    reporter.OnWonFootRaceElite();
                    break;

                case PARAM_JAVELIN_WINNER:
                    reporter.OnWonJavelinContest();
                    break;

                case PARAM_ELITE_JAVELIN_WINNER:
                    reporter.OnWonJavelinContestElite();
                    break;

                case PARAM_SPARRING_WINNER:
                    reporter.OnWonSparringDuel();
                    break;

                case PARAM_WRESTLE_WINNER:
                    reporter.OnWonWrestling();
                    break;

                case PARAM_KILLED_GIANT:
                    reporter.OnKilledGiant();
                    break;

                case PARAM_KILLED_CHILIARCH:
                    reporter.OnKilledChiliarch();
                    break;

                case PARAM_SENATOR:
                    reporter.OnSenator();
                    break;

                case PARAM_CONSUL:
                    reporter.OnConsul();
                    break;

                // Any other value, including a case mismatch such as "consul", only logs a warning
                // and reports no event.
                default:
                    Debug.LogWarning("Input narration signal event not found for SignalEvt Sequencer Command");
                    break;
            }

            Stop();
        }

    }

}
