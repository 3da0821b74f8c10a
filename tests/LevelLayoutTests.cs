/*
 * Checks that LevelsHelpers.ResolveLevel turns a layout string into a level. A layout is a
 * "height,width:" header followed by rows split by ';' and cells split by ','. Each cell lands at
 * LevelItems[column, row], or in ActionItems for gem starts and boulders. The tests cover a real
 * pack level, a hand-written string that uses every token kind, and malformed strings that must
 * throw.
 */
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
            // A gem's start sits in the ActionItems grid and its end in LevelItems, and both grid
            // cells hold the very objects the gem refers to.
            Assert.Same(gem0.Start, level.ActionItems[3, 4]);
            Assert.Same(gem0.End, level.LevelItems[0, 5]);

            var teleport1 = (Teleport)level.LevelItems[3, 0];
            var teleport2 = (Teleport)level.LevelItems[4, 0];
            Assert.Same(level.LevelItems[2, 2], teleport1.Pair);
            Assert.Same(teleport1, teleport1.Pair.Pair);
            Assert.Same(level.LevelItems[4, 5], teleport2.Pair);
            Assert.Same(teleport2, teleport2.Pair.Pair);

            var plate = (PressurePlate)level.LevelItems[1, 0];
            // The plate's linked items come out in this order, the cell at (0,1) before the one at
            // (2,3).
            Assert.Equal(new LevelItem[] { level.LevelItems[0, 1], level.LevelItems[2, 3] }, plate.LevelItems);
            var lever = (Switch)level.LevelItems[1, 5];
            Assert.Equal(new[] { 1, 2 }, lever.Ids);
            Assert.Equal(2, lever.LevelItems.Count);
            Assert.All(lever.LevelItems, item => Assert.False(((Teleport)item).IsActive));
            Assert.Equal(3, level.Triggers.Count);
        }

        [Fact]
        public void EveryTokenKindResolvesAndAGemPairsWhicheverEndComesFirst()
        {
            // Row 0 holds the plain tokens. Row 1 puts the gem end {g.e.1} before its start
            // {g.s.1.2}, links id 3 to a teleport pair and a disappearing wall, and ends with the
            // unknown token {zz.1}.
            var level = LevelsHelpers.ResolveLevel("2,7:x,sl,bou,egs,{c.2},{t.3},-;{g.e.1},{g.s.1.2},{p.0 3.1},{sw.3.0},{dw.3},{t.3},{zz.1}");

            Assert.IsType<Wall>(level.LevelItems[0, 0]);
            Assert.IsType<Slime>(level.LevelItems[1, 0]);
            // A boulder goes only into ActionItems, so the floor cell under it stays null.
            Assert.IsType<Boulder>(level.ActionItems[2, 0]);
            Assert.Null(level.LevelItems[2, 0]);
            Assert.IsType<EndGemSwapper>(level.LevelItems[3, 0]);
            Assert.Equal(2, ((Crack)level.LevelItems[4, 0]).Steps);
            // Both the '-' cell and the unknown {zz.1} cell resolve to null.
            Assert.Null(level.LevelItems[6, 0]);
            Assert.Null(level.LevelItems[6, 1]);

            var gem = Assert.Single(level.Gems);
            Assert.Same(level.LevelItems[0, 1], gem.End);
            Assert.Same(level.ActionItems[1, 1], gem.Start);
            // The last number of a start token becomes the gem's Color, 2 here.
            Assert.Equal(2, gem.Start.Color);

            var teleport = (Teleport)level.LevelItems[5, 0];
            var wall = (DisappearingWall)level.LevelItems[4, 1];
            var plate = (PressurePlate)level.LevelItems[2, 1];
            var lever = (Switch)level.LevelItems[3, 1];
            Assert.Same(level.LevelItems[5, 1], teleport.Pair);
            // In {p.0 3.1} the space separates the ids 0 and 3 and the final 1 sets Active. In
            // {sw.3.0} the final 0 leaves the switch inactive.
            Assert.Equal(new[] { 0, 3 }, plate.Ids);
            Assert.True(plate.Active);
            // Only the teleport at (5,0) and the wall at (4,1) carry id 3, and no item carries id
            // 0, so both triggers list just these two, teleport first.
            Assert.Equal(new LevelItem[] { teleport, wall }, plate.LevelItems);
            Assert.False(lever.Active);
            Assert.Equal(new LevelItem[] { teleport, wall }, lever.LevelItems);
            Assert.False(teleport.IsActive || teleport.Pair.IsActive);
        }

        [Fact]
        public void ALayoutWithAMissingRowOrABadNumberThrows()
        {
            // A height of 2 with only one row, or a second row shorter than the width of 2,
            // indexes past the split parts and throws IndexOutOfRangeException.
            Assert.ThrowsAny<System.IndexOutOfRangeException>(() => LevelsHelpers.ResolveLevel("2,2:x,x"));
            Assert.ThrowsAny<System.IndexOutOfRangeException>(() => LevelsHelpers.ResolveLevel("2,2:x,x;x"));
            // A non-numeric width or crack step is parsed as an integer and throws
            // FormatException.
            Assert.ThrowsAny<System.FormatException>(() => LevelsHelpers.ResolveLevel("2,a:x,x;x,x"));
            Assert.ThrowsAny<System.FormatException>(() => LevelsHelpers.ResolveLevel("1,2:{c.x},-"));
        }
    }
}
