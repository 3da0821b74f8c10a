/*
 * Checks the level selection screen against the scores kept in GameState.LevelsScores: pack
 * ribbons, paging arrows, lock chains, perfect badges, the progress bar and the secret level. Most
 * tests reach the screen from the main menu through OpenLevelSelection. They then change scores
 * directly with AddLevelScore and tap ribbons so the screen redraws from them. A score equal to a
 * level's maxMovesForGem counts as perfect and a larger one as completed, and this decides both
 * the badges and which packs open.
 */
using System.Linq;
using Last_Move.Levels;
using Last_Move.Scenes;
using Xunit;

namespace Last_Move.Tests
{
    public class LevelSelectionTests
    {
        [Fact]
        public void PackRibbonsSwitchPacksArrowsPageByTwelveAndLockedPacksShowTheirLock()
        {
            using (var driver = this.OpenLevelSelection())
            {
                // The first page of pack 1 shows 12 tiles, with the left arrow disabled.
                Assert.Equal(12, driver.FindAll("LevelItem.spritesheet:Idle").Count);
                Assert.NotNull(driver.Find("Arrow.spritesheet:Disabled"));

                // The active right arrow pages to the remaining 8 tiles, and tapping the active
                // arrow again returns to the first 12.
                driver.TapOn("Arrow.spritesheet:Active");
                driver.Phone.Wait(100);
                Assert.Equal(8, driver.FindAll("LevelItem.spritesheet:Idle").Count);
                driver.TapOn("Arrow.spritesheet:Active");
                driver.Phone.Wait(100);
                Assert.Equal(12, driver.FindAll("LevelItem.spritesheet:Idle").Count);

                // Pack 2 is still locked: it shows no tiles, only its title, an unlock button and
                // its ribbon marked active.
                driver.TapOn("PackRibbons.spritesheet:2");
                driver.Phone.Wait(100);
                Assert.Empty(driver.FindAll("LevelItem.spritesheet:Idle"));
                Assert.NotNull(driver.Find("LevelSelectionScreen/Pack2Text.png"));
                Assert.NotNull(driver.Find("UnlockButton.spritesheet:Idle"));
                Assert.NotNull(driver.Find("PackRibbons.spritesheet:2Active"));

                driver.TapOn("PackRibbons.spritesheet:3");
                driver.Phone.Wait(100);
                Assert.NotNull(driver.Find("LevelSelectionScreen/Pack3Text.png"));

                // Open, the third pack's 24 tiles fill two pages; its secret level makes no third.
                var scores = driver.Game.GameState.LevelsScores;
                // Every level of packs 1 and 2 gets a perfect score, which opens pack 3.
                for (int pack = 0; pack < 2; pack++)
                {
                    foreach (var level in LevelsInfo.packs[pack].levels)
                    {
                        scores.AddLevelScore(level.id, pack, level.maxMovesForGem);
                    }
                }

                // Tapping away and back makes pack 3 redraw with the new scores.
                driver.TapOn("PackRibbons.spritesheet:2");
                driver.TapOn("PackRibbons.spritesheet:3");
                driver.TapOn("Arrow.spritesheet:Active");
                driver.Phone.Wait(100);
                var selection = (LevelSelectionScene)driver.Scene;
                // Paging forward moves LevelOffset by one page of 12 tiles.
                Assert.Equal(12, selection.LevelOffset);
                var right = driver.FindAll("Arrow.spritesheet:Disabled").Single();
                // On the second page only the right arrow is disabled, and it lies right of x =
                // 540. Tapping it leaves the offset at 12 and the tiles at 12.
                Assert.True(right.Bounds.X > 540);
                driver.TapOn(right);
                driver.Phone.Wait(100);
                Assert.Equal(12, selection.LevelOffset);
                Assert.Equal(12, driver.FindAll("LevelItem.spritesheet:Idle").Count);

                driver.TapOn("PackRibbons.spritesheet:1");
                driver.Phone.Wait(100);
                // Back on pack 1 there are 12 tiles and no chain drawn.
                Assert.Equal(12, driver.FindAll("LevelItem.spritesheet:Idle").Count);
                Assert.Null(driver.Find("LevelSelectionScreen/Chain.png"));
            }
        }

        [Fact]
        public void ALockedTileDoesNotStartItsLevelAndAnUnlockedOneOpensItThroughTheLoadingScene()
        {
            using (var driver = this.OpenLevelSelection())
            {
                var tiles = driver.FindAll("LevelItem.spritesheet:Idle");
                driver.ClearEvents();
                // On a fresh game the second tile is locked, so tapping it plays the chain sound
                // and the scene stays.
                driver.TapOn(tiles[1]);
                Assert.Contains("[sound] Content/Assets/Sounds/Effects/Chain.wav", driver.Events);
                driver.Phone.Wait(100);
                Assert.IsType<LevelSelectionScene>(driver.Scene);

                // The first tile goes through LevelLoadingScene to a LevelScene with LevelId 0.
                driver.TapOn(tiles[0]);
                driver.WaitFor<LevelLoadingScene>();
                driver.WaitFor<LevelScene>();
                Assert.Equal(0, driver.Entity("LevelLogic").FindComponent<LevelLogic>().LevelId);
            }
        }

        [Fact]
        public void PerfectBadgesTheProgressBarAndTheSecretLevelFollowTheSavedScores()
        {
            using (var driver = new GameDriver())
            {
                var scores = driver.Game.GameState.LevelsScores;
                var pack = LevelsInfo.packs[0].levels;
                // All but the last two levels of pack 1 are made perfect first.
                foreach (var level in pack.Take(pack.Length - 2))
                {
                    scores.AddLevelScore(level.id, 0, level.maxMovesForGem);
                }

                driver.Phone.Wait(3000);
                driver.TapOn("MainMenuButtons.spritesheet:PlayIdle");
                driver.Phone.Wait(1500);
                // With two levels short, neither the secret level area nor the perfect scores
                // badge is drawn.
                Assert.Null(driver.Find("LevelSelectionScreen/skullAreaBlurTest.png"));
                Assert.Null(driver.Find("LevelSelectionScreen/PerfectScoresTemplate.png"));
                // The progress bar is 39 pixels wide per perfect level, so 19 levels give 741.
                Assert.Equal(39 * 19, driver.Find("topMenuProgressBarWhite1px.png").Bounds.Width, 0);

                scores.AddLevelScore(pack[pack.Length - 2].id, 0, pack[pack.Length - 2].maxMovesForGem);
                scores.AddLevelScore(pack[pack.Length - 1].id, 0, pack[pack.Length - 1].maxMovesForGem);
                driver.TapOn("PackRibbons.spritesheet:1Active");
                driver.Phone.Wait(1500);
                Assert.NotNull(driver.Find("LevelSelectionScreen/PerfectScoresTemplate.png"));
                // With all 21 levels perfect it grows to 819, and the perfect badge appears.
                Assert.Equal(39 * 21, driver.Find("topMenuProgressBarWhite1px.png").Bounds.Width, 0);

                // The secret area opens the pack's last level, whose LevelId is its index,
                // pack.Length - 1.
                driver.TapOn("LevelSelectionScreen/skullAreaBlurTest.png");
                driver.WaitFor<LevelScene>();
                Assert.Equal(pack.Length - 1, driver.Entity("LevelLogic").FindComponent<LevelLogic>().LevelId);
            }
        }

        [Fact]
        public void ALevelUnlocksOnThePreviousScoreAndAPackOnThePreviousPacksProgressOrAPurchase()
        {
            using (var driver = new GameDriver())
            {
                // The scene comes from the game's scene table before it is shown, so the unlock
                // rules can be asked directly.
                var selection = (LevelSelectionScene)driver.Game.scenes["LevelSelectionScene"];
                var scores = driver.Game.GameState.LevelsScores;
                // IsLevelUnlocked takes a level index, then a pack index. Level 0 counts as
                // unlocked even in pack 1, while level 1 of pack 0 unlocks only once level 0 has a
                // score, 7 here.
                Assert.True(selection.IsLevelUnlocked(0, 1));
                Assert.False(selection.IsLevelUnlocked(1, 0));
                scores.AddLevelScore(LevelsInfo.packs[0].levels[0].id, 0, 7);
                Assert.True(selection.IsLevelUnlocked(1, 0));
                Assert.False(selection.IsLevelUnlocked(2, 0));

                driver.Phone.Wait(3000);
                driver.TapOn("MainMenuButtons.spritesheet:PlayIdle");
                driver.Phone.Wait(500);

                // Pack 2 opens once every level of pack 1 but one is completed.
                var pack1 = LevelsInfo.packs[0].levels;
                // Completed but not perfect scores, one over maxMovesForGem, go to all but the
                // last two levels of pack 1.
                foreach (var level in pack1.Take(pack1.Length - 2))
                {
                    scores.AddLevelScore(level.id, 0, level.maxMovesForGem + 1);
                }

                driver.TapOn("PackRibbons.spritesheet:2");
                driver.Phone.Wait(100);
                Assert.NotNull(driver.Find("LevelSelectionScreen/Chain.png"));

                // Scoring the second-to-last level, even with 99 moves, leaves only the last level
                // undone and removes pack 2's chain.
                scores.AddLevelScore(pack1[pack1.Length - 2].id, 0, 99);
                driver.TapOn("PackRibbons.spritesheet:1");
                driver.TapOn("PackRibbons.spritesheet:2");
                driver.Phone.Wait(100);
                Assert.Null(driver.Find("LevelSelectionScreen/Chain.png"));

                // Pack 2's 21 levels: 18 perfect (2 points each) and 3 completed (1 point), 39 of
                // the 40 points that pack 3 asks for.
                var pack2 = LevelsInfo.packs[1].levels;
                Assert.Equal(40, LevelsInfo.packs[2].scoreNeededToUnlockNextPack);
                // The first 18 levels get a perfect score and the last three one move more.
                for (int i = 0; i < pack2.Length; i++)
                {
                    scores.AddLevelScore(pack2[i].id, 1, pack2[i].maxMovesForGem + (i < 18 ? 0 : 1));
                }

                driver.TapOn("PackRibbons.spritesheet:3");
                driver.Phone.Wait(100);
                Assert.NotNull(driver.Find("LevelSelectionScreen/Pack3Text.png"));

                // Making pack2[18] perfect adds the 40th point, which opens pack 3.
                scores.AddLevelScore(pack2[18].id, 1, pack2[18].maxMovesForGem);
                driver.TapOn("PackRibbons.spritesheet:2");
                driver.TapOn("PackRibbons.spritesheet:3");
                driver.Phone.Wait(100);
                Assert.Null(driver.Find("LevelSelectionScreen/Chain.png"));

                // A progress reset chains every tile again but the pack's first.
                selection.ResetGems();
                driver.Phone.Wait(100);
                // There are 11 lock icons, one per tile of the 12-tile page except the first.
                Assert.Equal(11, driver.FindAll("LevelItemLock.png").Count);
            }
        }

        /// <summary>
        /// Creates a driver, waits 3 seconds, taps Play on the main menu and waits 500 ms. The
        /// caller disposes the driver it gets back.
        /// </summary>
        private GameDriver OpenLevelSelection()
        {
            var driver = new GameDriver();
            driver.Phone.Wait(3000);
            driver.TapOn("MainMenuButtons.spritesheet:PlayIdle");
            driver.Phone.Wait(500);
            return driver;
        }
    }
}
