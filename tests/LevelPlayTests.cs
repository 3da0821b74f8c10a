/*
 * Plays real levels end to end, with a fresh GameDriver per test that the using block disposes.
 * Each test opens a level scene and drives it with taps, swipes and key presses on the simulated
 * phone. It then reads the scene's entities, the saved game state and the recorded events. The
 * tests cover the end menu after finishing, swipe and arrow-key input, zoom and link buttons,
 * tutorials, the pause menu, the ad schedule on restarts, and score saving for a pack's last
 * level. Waits between steps let slides and menu animations finish before the next assertion.
 */
using System.Linq;
using Last_Move.Levels;
using Xunit;

namespace Last_Move.Tests
{
    public class LevelPlayTests
    {
        [Fact]
        public void FinishingLevelOneInFourMovesSlidesInTheEndMenu()
        {
            using (var driver = new GameDriver())
            {
                // Pack index 0, level index 0. The close button then dismisses the screen shown
                // over the board before play starts.
                driver.OpenLevel(0, 0);
                driver.Phone.Wait(1000);
                driver.TapOn("StoreScreen/Buttons.spritesheet:CloseButton");
                driver.Phone.Wait(700);
                var endMenu = driver.Entity("EndMenuPanel").FindComponent<WaveEngine.Framework.Graphics.Transform2D>();
                // Before the level ends, the end menu waits above the screen at a negative Y.
                Assert.True(endMenu.Y < 0);

                foreach (var key in new[] { "Right", "Right", "Down", "Down" })
                {
                    driver.Phone.Key(key);
                    driver.Phone.Wait(300);
                }

                driver.Phone.Wait(2000);
                // Two seconds after the last move, the menu has slid down to about Y 960 and shows
                // the move count 4.
                Assert.InRange(endMenu.Y, 950, 970);
                Assert.NotNull(driver.Find("text \"4\""));
                driver.Phone.Wait(2000);
                // Two more seconds in, both the right gem half and the full gem are drawn for this
                // score.
                Assert.NotNull(driver.Find("EndMenu/rightGemPart.png"));
                Assert.NotNull(driver.Find("EndMenu/fullGem.png"));

                driver.TapOn("EndMenuButtons.spritesheet:NextIdle");
                driver.WaitFor<Scenes.LevelLoadingScene>();
                driver.WaitFor<Scenes.LevelScene>();
                // Next goes through the loading scene to the following level, so LevelId becomes
                // 1.
                Assert.Equal(1, driver.Entity("LevelLogic").FindComponent<LevelLogic>().LevelId);
            }
        }

        [Fact]
        public void OverTheMoveLimitTheEndMenuShowsOneGemAndItsButtonsRestartAndLeave()
        {
            using (var driver = new GameDriver())
            {
                driver.OpenLevel(0, 0);
                driver.Phone.Wait(1000);
                driver.TapOn("StoreScreen/Buttons.spritesheet:CloseButton");
                driver.Phone.Wait(700);
                // Six moves reach the same end by a longer route than the four-move one above.
                foreach (var key in new[] { "Down", "Up", "Right", "Right", "Down", "Down" })
                {
                    driver.Phone.Key(key);
                    driver.Phone.Wait(300);
                }

                driver.Phone.Wait(4000);
                Assert.NotNull(driver.Find("text \"6\""));
                Assert.NotNull(driver.Find("EndMenu/leftGemPart.png"));
                // At six moves, only the left gem half is drawn.
                Assert.Null(driver.Find("EndMenu/rightGemPart.png"));
                Assert.Null(driver.Find("EndMenu/fullGem.png"));
                // The score 6 is saved for level id 1 in pack 0. The save can lag behind the menu,
                // hence the WaitUntil.
                Assert.True(driver.Phone.WaitUntil(() => driver.Game.GameState.LevelsScores.GetLevelScore(1, 0) == 6, 5000));

                driver.TapOn("EndMenuButtons.spritesheet:RestartIdle");
                driver.WaitFor<Scenes.LevelLoadingScene>();
                driver.WaitFor<Scenes.LevelScene>();
                Assert.Equal(0, driver.Entity("LevelLogic").FindComponent<LevelLogic>().LevelId);
                // One restart leaves the LevelRestarted statistic at 2.
                Assert.Equal(2, driver.Game.GameState.Statistics.LevelRestarted);
            }
        }

        [Fact]
        public void ASwipeMovesTheCurrentGemAndAnArrowKeyThenMovesTheOther()
        {
            using (var driver = new GameDriver())
            {
                // Pack 1, level 4: gem 0 starts top right, gem 1 bottom left.
                driver.OpenLevel(0, 3);
                // ActiveLevelItems lists the gems in id order, and gem 0 is the first to move.
                var logic = driver.Entity("LevelLogic").FindComponent<LevelLogic>();
                var gem0 = logic.ActiveLevelItems[0].Item;
                var gem1 = logic.ActiveLevelItems[1].Item;
                var counter = driver.Entity("TotalScoreTextBlock").FindComponent<Components.AlphaTextBlockRenderer>();
                // This board draws 16 floor tiles and 4 walls, the walls split between spritesheet
                // frames 0 and 1.
                Assert.Equal(16, driver.FindAll("Level/floor.png").Count);
                Assert.Equal(4, driver.FindAll("Level/Wall.spritesheet:0").Count + driver.FindAll("Level/Wall.spritesheet:1").Count);
                // The counter starts at "0/11", and its first number rises with each move.
                Assert.Equal("0/11", counter.Text);

                // A 200-pixel swipe straight down moves gem 0 from (3,0) to (3,1). The grid is
                // updated before any wait, and the turn has already passed to gem 1.
                driver.Phone.Swipe(540, 800, 540, 1000);
                Assert.Same(gem0, logic.Level.ActionItems[3, 1]);
                Assert.Null(logic.Level.ActionItems[3, 0]);
                Assert.Same(gem1, logic.currentlyActiveItem.Item);

                driver.Phone.Wait(300);
                // The Up key then moves gem 1 into (0,2), hands the turn back to gem 0 and brings
                // the counter to "2/11".
                driver.Phone.Key("Up");
                Assert.Same(gem1, logic.Level.ActionItems[0, 2]);
                Assert.Same(gem0, logic.currentlyActiveItem.Item);
                Assert.Equal("2/11", counter.Text);
            }
        }

        [Fact]
        public void TheZoomButtonAndTheFAndJKeysZoomOnTheCurrentGemAndBack()
        {
            using (var driver = new GameDriver())
            {
                // Pack 1, level 14: eight columns, so the zoom also scales the board up.
                driver.OpenLevel(0, 13);
                var zoom = driver.Entity("LevelPanel").FindComponent<Behaviors.ZoomComponent>();
                // This is the on-screen transform of the gem whose turn it is.
                var gem = driver.Entity("LevelLogic").FindComponent<LevelLogic>().currentlyActiveItem.Entity.FindComponent<WaveEngine.Framework.Graphics.Transform2D>();

                driver.TapOn("ZoomButton.spritesheet:Active");
                driver.Phone.Wait(700);
                // After the zoom-in, the current gem sits near (540, 960).
                Assert.True(zoom.zoomActivated);
                Assert.InRange(gem.Position.X, 530, 550);
                Assert.InRange(gem.Position.Y, 950, 970);

                driver.TapOn("ZoomButton.spritesheet:Active");
                driver.Phone.Wait(700);
                Assert.False(zoom.zoomActivated);

                // F zooms in and J zooms out, the same as the button does.
                driver.Phone.Key("F");
                driver.Phone.Wait(700);
                Assert.True(zoom.zoomActivated);
                driver.Phone.Key("J");
                driver.Phone.Wait(700);
                Assert.False(zoom.zoomActivated);

                // Zooming out while the zoom-in still runs scales back over its own time.
                var panel = driver.Entity("LevelPanel").FindComponent<WaveEngine.Framework.Graphics.Transform2D>();
                // The second tap comes 200 ms into a zoom-in. 350 ms later the panel is still
                // scaled above 1, and 300 ms after that it is back at 1 to three decimals.
                driver.TapOn("ZoomButton.spritesheet:Active");
                driver.Phone.Wait(200);
                driver.TapOn("ZoomButton.spritesheet:Active");
                driver.Phone.Wait(350);
                Assert.True(panel.XScale > 1.01f, "the zoom-out ended early at " + panel.XScale);
                driver.Phone.Wait(300);
                Assert.Equal(1, panel.XScale, 3);
            }
        }

        [Fact]
        public void TheLinkButtonAndTheSKeyShowTheConnectionsOfTheTriggers()
        {
            using (var driver = new GameDriver())
            {
                // Pack 2, level 4: two pressure plates and a switch.
                driver.OpenLevel(1, 3);
                // Before any links are shown, the screen listing holds no item described as a
                // line.
                Assert.DoesNotContain(StandIn.Screen.Listing, d => d.What.StartsWith("line "));

                driver.TapOn("ZoomButton.spritesheet:Link");
                // Tapping the link button draws 2 + 2 + 4 = 8 lines.
                Assert.Equal(2 + 2 + 4, StandIn.Screen.Listing.Count(d => d.What.StartsWith("line ")));

                driver.Phone.Key("S");
                // The S key draws as many again, for 16 lines in all.
                Assert.Equal(2 * 8, StandIn.Screen.Listing.Count(d => d.What.StartsWith("line ")));
            }
        }

        [Fact]
        public void ALevelWithATutorialShowsItOverTheBoardUntilItsCloseButton()
        {
            using (var driver = new GameDriver())
            {
                // Level index 1 opens with the crack tutorial, and the LevelLogic entity stays
                // inactive, so no move can be made under it.
                driver.OpenLevel(0, 1);
                var logic = driver.Entity("LevelLogic");
                driver.Phone.Wait(1000);
                Assert.NotNull(driver.Find("Tutorials/CrackScreen.png"));
                Assert.NotNull(driver.Find("Tutorials/Crack.spritesheet:Active"));
                Assert.False(logic.IsActive);

                driver.TapOn("StoreScreen/Buttons.spritesheet:CloseButton");
                // Closing the tutorial reactivates the logic at once. A second later the tutorial
                // is gone and the overlay's opacity is 0.
                Assert.True(logic.IsActive);
                driver.Phone.Wait(1000);
                Assert.Null(driver.Find("Tutorials/CrackScreen.png"));
                Assert.Equal(0, driver.Entity("Overlay").FindComponent<WaveEngine.Framework.Graphics.Transform2D>().Opacity);
            }
        }

        [Fact]
        public void ThePauseMenuResumesRestartsAndGoesBackToTheLevelSelection()
        {
            using (var driver = new GameDriver())
            {
                var level = driver.OpenLevel(0, 3);
                var gem = driver.Entity("LevelLogic").FindComponent<LevelLogic>().currentlyActiveItem.Entity.FindComponent<WaveEngine.Framework.Graphics.Transform2D>();
                var start = gem.Position;
                // The menu button pauses the game by deactivating the LevelLogic entity.
                driver.TapOn("UI/MenuButton.spritesheet:Idle");
                driver.Phone.Wait(1000);
                Assert.False(driver.Entity("LevelLogic").IsActive);
                driver.TapOn("PauseMenuButtons.spritesheet:ResumeIdle");
                driver.Phone.Wait(1000);
                Assert.True(driver.Entity("LevelLogic").IsActive);
                // Resuming leaves the current gem where it was and removes the pause buttons.
                Assert.Equal(start, gem.Position);
                Assert.Null(driver.Find("PauseMenuButtons.spritesheet:ResumeIdle"));

                driver.TapOn("UI/MenuButton.spritesheet:Idle");
                driver.Phone.Wait(1000);
                driver.TapOn("PauseMenuButtons.spritesheet:RestartIdle");
                driver.WaitFor<Scenes.LevelLoadingScene>();
                driver.WaitFor<Scenes.LevelScene>();
                // Restart builds a new LevelScene instance for the same level index 3, and the
                // restart statistic reaches 2.
                Assert.NotSame(level, driver.Scene);
                Assert.Equal(2, driver.Game.GameState.Statistics.LevelRestarted);
                Assert.Equal(3, driver.Entity("LevelLogic").FindComponent<LevelLogic>().LevelId);

                driver.Phone.Wait(500);
                driver.TapOn("UI/MenuButton.spritesheet:Idle");
                driver.Phone.Wait(1000);
                driver.TapOn("PauseMenuButtons.spritesheet:MenuIdle");
                // The pause menu's menu button leads back to LevelSelectionScene.
                driver.WaitFor<Scenes.LevelSelectionScene>();
            }
        }

        [Fact]
        public void RestartsServeAnInterstitialAtFiveAndTenAndARewardedVideoFromFifteenThatResetsTheCount()
        {
            using (var driver = new GameDriver())
            {
                driver.OpenLevel(0, 3);
                // Each pass makes one restart from the end menu's restart button, and its loop
                // number matches the restart count. Events are cleared first, so only the "[ad]"
                // events raised by that restart are checked.
                for (int restarts = 2; restarts <= 15; restarts++)
                {
                    driver.ClearEvents();
                    driver.TapOn("EndMenuButtons.spritesheet:RestartIdle");
                    driver.WaitFor<Scenes.LevelLoadingScene>();
                    driver.WaitFor<Scenes.LevelScene>();
                    driver.Phone.Wait(100);
                    var ads = driver.Events.Where(e => e.StartsWith("[ad]")).ToList();
                    // The 5th and 10th restarts show one interstitial each, and the 15th shows a
                    // rewarded video and grants its reward. Every other restart shows no ad.
                    if (restarts == 5 || restarts == 10)
                    {
                        Assert.Equal(new[] { "[ad] interstitial shown" }, ads);
                    }
                    else if (restarts == 15)
                    {
                        Assert.Equal(new[] { "[ad] rewarded video shown, reward given" }, ads);
                    }
                    else
                    {
                        Assert.Empty(ads);
                    }
                }

                // After the rewarded video at 15 reset the count, the statistic reads 1.
                Assert.Equal(1, driver.Game.GameState.Statistics.LevelRestarted);
            }
        }

        [Fact]
        public void FinishingTheLastLevelOfPackIndex2SavesItsScoreUnderThatLevel()
        {
            using (var driver = new GameDriver())
            {
                // Its 25th level (index 24) is past the 24 entries of the flat LevelsInfo.info list.
                var level = LevelsInfo.packs[2].levels[24];
                driver.OpenLevel(2, 24);
                var logic = driver.Entity("LevelLogic").FindComponent<LevelLogic>();

                // The first Right move is made before any end is moved.
                driver.Phone.Key("Right");
                driver.Phone.Wait(300);
                // Every gem's end is brought under its start, so that move finishes the level.
                logic.Level.Gems.ForEach(gem =>
                {
                    // Only the ends' coordinates are changed here.
                    gem.End.X = gem.Start.X;
                    gem.End.Y = gem.Start.Y;
                });

                // A score of 1 must appear under this level's own id in pack index 2 within five
                // seconds.
                Assert.True(driver.Phone.WaitUntil(() => driver.Game.GameState.LevelsScores.GetLevelScore(level.id, 2) == 1, 5000));
            }
        }
    }
}
