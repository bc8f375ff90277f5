using Vellezo.Dorvevan.Characters;
using Xunit;

namespace Dorvevan.Tests.Characters
{
    public class ProbeTests
    {
        [Fact]
        public void PlayerWakes()
        {
            var player = World.Player();
            Assert.Equal(50, player.Attributes.Strength);
            Assert.Equal(40, player.Skills.ShortSword);
            Assert.Equal("miles", player.Rank.CurrentRankNameLocalizationKey);
        }
    }
}
