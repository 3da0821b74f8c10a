/*
 * Exercises the move rules of LevelLogic on small boards opened through BoardScene, with every
 * test sharing one GameDriver from the class fixture. The Move helper calls ActionMove once per
 * direction and then waits 300 ms, which the tests treat as enough time for one slide to end. Gems
 * take turns in id order, so a list of directions alternates between the gems still in play.
 * Positions are read back from the gems and from the level's ActionItems and LevelItems grids.
 */
using System.Linq;
using Last_Move.LevelItems;
using WaveEngine.Components.Animation;
using Xunit;
using static Last_Move.LevelLogic.MovingDirection;

namespace Last_Move.Tests
{
    /// <summary>
    /// The move rules, on boards built and played the way a level scene joins them.
    /// </summary>
    public class LevelLogicTests : IClassFixture<GameDriver>
    {
        /// <summary>
        /// xUnit hands this same fixture instance to each test of the class, so every board is
        /// opened on one phone.
        /// </summary>
        private readonly GameDriver driver;

        public LevelLogicTests(GameDriver driver)
        {
            this.driver = driver;
        }

        [Fact]
        public void AGemSlideIsMovingUntilItsAnimationEndsOneCellFurther()
        {
            var board = BoardScene.Open(this.driver, "2,2:{g.s.0.1},-;-,{g.e.0}");
            var gem = board.Items[0].Entity.FindComponent<GemBehavior>();
            var transform = board.Items[0].Entity.FindComponent<WaveEngine.Framework.Graphics.Transform2D>();
            float start = transform.LocalX;

            // Move returns true when the slide starts, and false for a second move asked while the
            // gem is still sliding.
            Assert.True(gem.Move(Right));
            Assert.False(gem.Move(Down));
            this.driver.Phone.Wait(100);
            Assert.True(gem.IsMoving);
            // Partway through, the gem has left its start but has not yet covered the 150 units of
            // one cell.
            Assert.InRange(transform.LocalX, start + 1, start + 149);

            this.driver.Phone.Wait(200);
            Assert.False(gem.IsMoving);
            // Once stopped, the gem is exactly one cell, 150 units, further right.
            Assert.Equal(start + 150, transform.LocalX);
        }

        [Fact]
        public void WallsAndBoardEdgesBlockAMove()
        {
            var board = BoardScene.Open(this.driver, "2,3:{g.s.0.1},x,-;-,-,{g.e.0}");

            // Up and Left run off the board and Right hits the wall at (1,0). None of them moves
            // the gem or counts as a move.
            this.Move(board, Up, Left, Right);
            Assert.Equal((0, 0), Position(board.Gem(0)));
            Assert.Equal(0, board.Moves);

            this.Move(board, Down);
            Assert.Equal((0, 1), Position(board.Gem(0)));
            // A move relocates the gem inside ActionItems as well as on screen, and clears its old
            // cell.
            Assert.Same(board.Gem(0), board.Level.ActionItems[0, 1]);
            Assert.Null(board.Level.ActionItems[0, 0]);
            Assert.Equal(1, board.Moves);
        }

        [Fact]
        public void ACrackWearsWhenLeftAndBlocksAtZero()
        {
            var board = BoardScene.Open(this.driver, "2,3:{g.s.0.1},{c.1},-;-,-,{g.e.0}");
            var crack = (Crack)board.Level.LevelItems[1, 0];

            // Right onto the one-step crack, then Right off it, which wears it to 0. The Left back
            // onto it is refused, so only two moves count.
            this.Move(board, Right, Right, Left);

            Assert.Equal(0, crack.Steps);
            // A worn-out crack shows its animation "4".
            Assert.Equal("4", crack.Entity.FindComponent<Animation2D>().CurrentAnimation);
            Assert.Equal((2, 0), Position(board.Gem(0)));
            Assert.Equal(2, board.Moves);
        }

        [Fact]
        public void ATeleportMovesAGemToItsPartnerOnceActivatedAndOnlyWhenThePartnerIsFree()
        {
            // The teleport pair with id 0 at (1,0) and (3,0) is linked to the inactive switch
            // {sw.0.0} at (0,1).
            var board = BoardScene.Open(this.driver, "2,4:{g.s.0.1},{t.0},-,{t.0};{sw.0.0},-,-,{g.e.0}");
            var teleport = (Teleport)board.Level.LevelItems[1, 0];

            // With the switch off, the gem just stands on the teleport.
            this.Move(board, Right);
            Assert.False(teleport.IsActive);
            Assert.Equal((1, 0), Position(board.Gem(0)));

            // Left to (0,0), Down onto the switch, then Up off it again. The switch and both
            // teleports are on afterwards.
            this.Move(board, Left, Down, Up);
            Assert.True(teleport.IsActive && teleport.Pair.IsActive);
            Assert.True(((Switch)board.Level.LevelItems[0, 1]).Active);

            // A move that a handler starts when the teleport ends holds the gem until it ends too.
            bool followed = false;
            // The handler clears itself first, so it runs for one completion only, then asks for a
            // Down move from inside the completion callback.
            board.Items[0].Entity.FindComponent<GemBehavior>().MoveCompleted = (gem, transform) =>
            {
                gem.MoveCompleted = null;
                followed = gem.Move(Down);
            };
            this.Move(board, Right);
            Assert.True(this.driver.Phone.WaitUntil(() => followed, 3000));
            Assert.True(board.Items[0].Entity.FindComponent<GemBehavior>().IsMoving);
            this.driver.Phone.Wait(1200);
            // Even with that follow-up move, the gem ends on the partner teleport at (3,0), and
            // its entry cell at (1,0) is emptied in ActionItems.
            Assert.Equal((3, 0), Position(board.Gem(0)));
            Assert.Same(board.Gem(0), board.Level.ActionItems[3, 0]);
            Assert.Null(board.Level.ActionItems[1, 0]);
            Assert.False(board.Items[0].Entity.FindComponent<GemBehavior>().IsMoving);

            // A gem that reaches a teleport whose partner is taken stays on it.
            board = BoardScene.Open(this.driver, "2,5:{g.s.0.1},{t.0},-,{t.0},{g.e.0};-,{g.s.1.1},-,-,{g.e.1}");
            // Gem 0 goes Right through the pair to (3,0). Gem 1 then moves Up onto (1,0), whose
            // partner is occupied, so it stays there.
            this.Move(board, Right, Up);
            Assert.Equal((3, 0), Position(board.Gem(0)));
            Assert.Equal((1, 0), Position(board.Gem(1)));
            Assert.Same(board.Gem(1), board.Level.ActionItems[1, 0]);
        }

        [Fact]
        public void APlateOpensItsWallWhileHeldAndTheWallDoesNotCloseOverAGem()
        {
            // Plate id 0 at (1,0) is tied to the disappearing wall id 0 right below it at (1,1).
            var board = BoardScene.Open(this.driver, "2,4:{g.s.0.1},{p.0.0},-,{g.e.0};{g.s.1.1},{dw.0},-,{g.e.1}");
            var wall = (DisappearingWall)board.Level.LevelItems[1, 1];

            // Gem 0 steps onto the plate, which opens the wall, and gem 1 then walks into the
            // wall's cell.
            this.Move(board, Right, Right);
            Assert.True(wall.Active);
            Assert.Equal((1, 1), Position(board.Gem(1)));

            // A door slide started during another is the one that completes.
            var door = wall.Entity.FindComponent<DisappearingWallBehavior>().LeftDoorBehavior;
            bool opened = false;
            // A second Activate, asked 100 ms into the first slide, must still run its own
            // callback within the next 300 ms.
            door.Activate();
            this.driver.Phone.Wait(100);
            door.Activate(() => opened = true);
            this.driver.Phone.Wait(300);
            Assert.True(opened);

            // Gem 0 leaves the plate, but the wall stays open because gem 1 stands in it.
            this.Move(board, Right);
            Assert.True(wall.Active);

            // Gem 1 leaves the wall cell and gem 0 ends at (0,0), off the plate, so with nothing
            // holding it the wall closes.
            this.Move(board, Right, Left, Up, Left);
            Assert.False(wall.Active);

            bool closed = false;
            door.Deactivate();
            this.driver.Phone.Wait(100);
            door.Deactivate(() => closed = true);
            this.driver.Phone.Wait(300);
            Assert.True(closed);

            // Down moves gem 1 to (2,1), Down moves gem 0, and gem 1's Left into the closed wall
            // is refused, leaving it at (2,1).
            this.Move(board, Down, Down, Left);
            Assert.Equal((2, 1), Position(board.Gem(1)));
        }

        [Fact]
        public void ABoulderIsPushedWhenFreeAndOtherwiseCostsAMove()
        {
            var board = BoardScene.Open(this.driver, "2,3:{g.s.0.1},bou,-;-,-,{g.e.0}");
            var boulder = (Boulder)board.Level.ActionItems[1, 0];

            // The push moves only the boulder, into the free cell (2,0), and the gem stays at
            // (0,0).
            this.Move(board, Right);
            Assert.Equal((2, 0), (boulder.X, boulder.Y));
            Assert.Same(boulder, board.Level.ActionItems[2, 0]);
            Assert.Equal((0, 0), Position(board.Gem(0)));

            // The first Right walks the gem into the vacated (1,0). The second pushes the boulder
            // against the board edge, which fails but still counts, for 3 moves in all.
            this.Move(board, Right, Right);
            Assert.Equal((2, 0), (boulder.X, boulder.Y));
            Assert.Equal((1, 0), Position(board.Gem(0)));
            Assert.Equal(3, board.Moves);
        }

        [Fact]
        public void SlimeHoldsAGemForOneMove()
        {
            var board = BoardScene.Open(this.driver, "2,3:{g.s.0.1},sl,-;-,-,{g.e.0}");

            // The first Right lands on the slime, and the second is spent stuck there but is still
            // counted.
            this.Move(board, Right, Right);
            Assert.Equal((1, 0), Position(board.Gem(0)));
            Assert.Equal(2, board.Moves);

            this.Move(board, Right);
            Assert.Equal((2, 0), Position(board.Gem(0)));
        }

        [Fact]
        public void TheEndGemSwapperRotatesTheTargetsOfTheGemsStillInPlay()
        {
            // Gem 0 stepping onto the swapper at (1,0) exchanges the cells of both ends, since
            // both gems are still in play.
            var board = BoardScene.Open(this.driver, "2,4:{g.s.0.1},egs,{g.e.0},-;{g.s.1.1},-,-,{g.e.1}");
            var end0 = board.Level.Gems.Single(g => g.Id == 0).End;
            var end1 = board.Level.Gems.Single(g => g.Id == 1).End;

            this.Move(board, Right);

            // end0 moves from (2,0) to end1's old cell (3,1) and end1 takes (2,0), in the
            // LevelItems grid as well.
            Assert.Equal((3, 1), (end0.X, end0.Y));
            Assert.Equal((2, 0), (end1.X, end1.Y));
            Assert.Same(end1, board.Level.LevelItems[2, 0]);
            Assert.Same(end0, board.Level.LevelItems[3, 1]);

            // It keeps turning after its first 20-second turn.
            var spinner = ((EndGemSwapper)board.Level.LevelItems[1, 0]).Entity.FindChild("child").FindComponent<WaveEngine.Framework.Graphics.Transform2D>();
            // After 25 seconds the child's rotation must lie between 0.1 and 6, so it is still
            // turning rather than back at rest.
            this.driver.Phone.Wait(25000);
            Assert.InRange(spinner.Rotation, 0.1f, 6f);
        }

        [Fact]
        public void TheTurnPassesToTheNextGemInPlaySkippingFinishedOnesAndWrapping()
        {
            // Gem 1 starts at (0,1) with its end one cell to the right at (1,1), so a single move
            // finishes it.
            var board = BoardScene.Open(this.driver, "3,4:{g.s.0.1},-,-,{g.e.0};{g.s.1.1},{g.e.1},-,-;{g.s.2.1},-,-,{g.e.2}");

            Assert.Equal(0, board.Logic.currentlyActiveItem.Item.Id);
            this.Move(board, Right);
            Assert.Equal(1, board.Logic.currentlyActiveItem.Item.Id);
            this.Move(board, Right);
            // Gem 1 reached its end and its item went inactive, so the turn passes to gem 2.
            Assert.False(board.Items[1].IsActive);
            Assert.Equal(2, board.Logic.currentlyActiveItem.Item.Id);
            this.Move(board, Right);
            // After gem 2 the turn wraps back to gem 0. After gem 0 it skips the finished gem 1
            // and goes to gem 2.
            Assert.Equal(0, board.Logic.currentlyActiveItem.Item.Id);
            this.Move(board, Right);
            Assert.Equal(2, board.Logic.currentlyActiveItem.Item.Id);
        }

        [Fact]
        public void ALevelIsCompletedOnceWhenEveryGemIsOnItsEnd()
        {
            var board = BoardScene.Open(this.driver, "1,3:{g.s.0.1},-,{g.e.0}");

            this.Move(board, Right);
            // One cell short of the end, no completion is reported.
            Assert.Empty(board.Completions);

            this.Move(board, Right);
            this.driver.Phone.Wait(500);
            // Exactly one completion is reported, carrying 2 after the two moves made, and
            // LevelCompeted is set.
            Assert.Equal(new[] { 2 }, board.Completions);
            Assert.True(board.Logic.LevelCompeted);
        }

        [Fact]
        public void ASwipeLongerThanFiftyPixelsMovesTheGemAndAShorterOneDoesNot()
        {
            var board = BoardScene.Open(this.driver, "3,3:{g.s.0.1},-,-;-,-,-;-,-,{g.e.0}");

            // Each swipe starts at (500,900). This one spans 40 by 30 pixels, a length of exactly
            // 50, and leaves the gem in place.
            this.driver.Phone.Swipe(500, 900, 540, 930);
            this.driver.Phone.Wait(300);
            Assert.Equal((0, 0), Position(board.Gem(0)));

            // A swipe of 60 by 20 pixels, about 63 long and mostly horizontal, moves the gem
            // Right.
            this.driver.Phone.Swipe(500, 900, 560, 920);
            this.driver.Phone.Wait(300);
            Assert.Equal((1, 0), Position(board.Gem(0)));

            // Equal legs of 60 left and 60 down move the gem Down, from (1,0) to (1,1), not Left.
            this.driver.Phone.Swipe(500, 900, 440, 960);
            this.driver.Phone.Wait(300);
            Assert.Equal((1, 1), Position(board.Gem(0)));
        }

        private static (int, int) Position(GemStart gem)
        {
            return (gem.X, gem.Y);
        }

        /// <summary>
        /// Issues the directions in order and waits 300 ms after each, so one slide ends before the
        /// next move is asked.
        /// </summary>
        private void Move(BoardScene board, params LevelLogic.MovingDirection[] directions)
        {
            foreach (var direction in directions)
            {
                board.Logic.ActionMove(direction);
                this.driver.Phone.Wait(300);
            }
        }
    }
}
