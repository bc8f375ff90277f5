/*
 * Wraps an opposed check between a performer and an opposer. A retriever function supplies each
 * side's value, and an IOppositeScoreChecker turns both values and both characters' stats into a
 * probability or a roll. Both constructors go through Init, which stores the inputs and resets the
 * opposer rebalance factor to 1. The values are read again on every Chance or Roll call, so they
 * reflect the characters' current state.
 */
using System;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Shared
{
    public class OpposedCheckRoller
    {
        #region Public API
        public OpposedCheckRoller(ICharacter performer, ICharacter opposer,
            Func<ICharacter, float> valueRetriever, IOppositeScoreChecker scoreChecker)
        {
            // One retriever serves both sides, so both characters are compared on the same
            // attribute.
            Init(performer, opposer, valueRetriever, valueRetriever, scoreChecker);
        }

        public OpposedCheckRoller(ICharacter performer, ICharacter opposer, 
            Func<ICharacter, float> valueRetriever, 
            Func<ICharacter, float> opposerValueRetriever, 
            IOppositeScoreChecker scoreChecker)
        {
            Init(performer, opposer, valueRetriever, opposerValueRetriever, scoreChecker);
        }

        /// <summary>
        /// Scales only the opposer's value, e.g. a factor of 0.5 makes an opposer Strength of 12
        /// count as 6; set it before reading Chance or calling Roll.
        /// </summary>
        public void SetOpposerRebalanceFactor(float value)
        {
            opposerRebalanceFactor = value;
        }

        public float Chance { get { 
                return scoreChecker.CheckProbability(GetPerformerValue(performer), 
                    GetOpposerValue(opposer), 
                    performer.Stats, 
                    opposer.Stats); 
            } }

        public bool Roll()
        {
            // Rolls with the shared random generator from RandomLocator.
            return scoreChecker.Check(GetPerformerValue(performer), GetOpposerValue(opposer), performer.Stats, opposer.Stats, Rng.RandomLocator.RandomGenerator);
        }
        #endregion

        #region Private API

        private void Init(ICharacter performer, ICharacter opposer, 
            Func<ICharacter, float> valueRetriever, 
            Func<ICharacter, float> opposerValueRetriever, 
            IOppositeScoreChecker scoreChecker)
        {
            this.performer = performer;
            this.opposer = opposer;
            this.valueRetriever = valueRetriever;
            this.opposerValueRetriever = opposerValueRetriever;
            this.scoreChecker = scoreChecker;

            // A factor of 1 leaves the opposer's value unchanged until SetOpposerRebalanceFactor
            // is called.
            this.opposerRebalanceFactor = 1;
        }

        private float GetPerformerValue(ICharacter c)
        {
            return valueRetriever(c);
        }

        private float GetOpposerValue(ICharacter c)
        {
            return opposerValueRetriever(c) * opposerRebalanceFactor;
        }
        #endregion

        #region Members
        private ICharacter performer;
        private ICharacter opposer;
        private Func<ICharacter, float> valueRetriever;
        private Func<ICharacter, float> opposerValueRetriever;
        private IOppositeScoreChecker scoreChecker;
        private float opposerRebalanceFactor;
        #endregion
    }
}
