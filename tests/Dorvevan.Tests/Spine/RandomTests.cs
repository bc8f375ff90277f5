/*
 * Tests of UnityRandom through IRandom: inclusive bounds of RollInterval, the certain
 * probabilities 0 and 1, and RollOneToN(1).
 */
using System.Linq;
using Vellezo.Dorvevan.Rng;
using Xunit;

namespace Dorvevan.Tests.Spine
{
    public class RandomTests
    {
        [Fact]
        public void IntervalDrawsCoverBothEnds()
        {
            IRandom random = new UnityRandom();

            // Across 500 draws from 1 to 3, seeing both 1 and 3 shows that both bounds are
            // inclusive.
            var draws = Enumerable.Range(0, 500).Select(_ => random.RollInterval(1, 3)).ToList();

            Assert.All(draws, d => Assert.InRange(d, 1, 3));
            Assert.Contains(1, draws);
            Assert.Contains(3, draws);
        }

        [Theory]
        [InlineData(0f, false)]
        [InlineData(1f, true)]
        public void CertainRollsAlwaysGoTheSameWay(float probability, bool expected)
        {
            IRandom random = new UnityRandom();

            // Probability 0 must never succeed and 1 must always succeed; 100 tries check each
            // case.
            Assert.All(Enumerable.Range(0, 100), _ => Assert.Equal(expected, random.Roll(probability)));
        }

        [Fact]
        public void OneInOneAlwaysHappens()
        {
            IRandom random = new UnityRandom();

            Assert.All(Enumerable.Range(0, 50), _ => Assert.True(random.RollOneToN(1)));
        }
    }
}
