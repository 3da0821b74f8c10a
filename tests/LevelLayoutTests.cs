using System.Linq;
using Last_Move.Helpers;
using Last_Move.LevelItems;
using Last_Move.Levels;
using Xunit;

namespace Last_Move.Tests
{
    public class LevelLayoutTests
    {
        [Fact]
        public void ResolveLevelBuildsGemsTeleportPairsAndTriggerLinks()
        {
            // Pack 2, level 4: "6,5:" rows of 5 cells, two gems, teleports 1 and 2, plates and a switch.
            var level = LevelsHelpers.ResolveLevel(LevelsInfo.packs[1].levels[3].file);

            Assert.Equal(6, level.Height);
            Assert.Equal(5, level.Width);

            var gem0 = level.Gems.Single(g => g.Id == 0);
            var gem1 = level.Gems.Single(g => g.Id == 1);
            Assert.Equal((3, 4), (gem0.Start.X, gem0.Start.Y));
            Assert.Equal((0, 5), (gem0.End.X, gem0.End.Y));
            Assert.Equal((0, 0), (gem1.Start.X, gem1.Start.Y));
            Assert.Equal((2, 1), (gem1.End.X, gem1.End.Y));
            Assert.Same(gem0.Start, level.ActionItems[3, 4]);
            Assert.Same(gem0.End, level.LevelItems[0, 5]);

            var teleport1 = (Teleport)level.LevelItems[3, 0];
            var teleport2 = (Teleport)level.LevelItems[4, 0];
            Assert.Same(level.LevelItems[2, 2], teleport1.Pair);
            Assert.Same(teleport1, teleport1.Pair.Pair);
            Assert.Same(level.LevelItems[4, 5], teleport2.Pair);
            Assert.Same(teleport2, teleport2.Pair.Pair);

            var plate = (PressurePlate)level.LevelItems[1, 0];
            Assert.Equal(new LevelItem[] { level.LevelItems[0, 1], level.LevelItems[2, 3] }, plate.LevelItems);
            var lever = (Switch)level.LevelItems[1, 5];
            Assert.Equal(new[] { 1, 2 }, lever.Ids);
            Assert.Equal(2, lever.LevelItems.Count);
            Assert.All(lever.LevelItems, item => Assert.False(((Teleport)item).IsActive));
            Assert.Equal(3, level.Triggers.Count);
        }
    }
}
