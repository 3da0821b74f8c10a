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
                driver.OpenLevel(0, 0);
                driver.Phone.Wait(1000);
                driver.TapOn("StoreScreen/Buttons.spritesheet:CloseButton");
                driver.Phone.Wait(700);
                var endMenu = driver.Entity("EndMenuPanel").FindComponent<WaveEngine.Framework.Graphics.Transform2D>();
                Assert.True(endMenu.Y < 0);

                foreach (var key in new[] { "Right", "Right", "Down", "Down" })
                {
                    driver.Phone.Key(key);
                    driver.Phone.Wait(300);
                }

                driver.Phone.Wait(2000);
                Assert.InRange(endMenu.Y, 950, 970);
                Assert.NotNull(driver.Find("EndMenuButtons.spritesheet:NextIdle"));
                Assert.NotNull(driver.Find("text \"4\""));
            }
        }

        [Fact]
        public void ASwipeMovesTheCurrentGemAndAnArrowKeyThenMovesTheOther()
        {
            using (var driver = new GameDriver())
            {
                // Pack 1, level 4: gem 0 starts top right, gem 1 bottom left.
                driver.OpenLevel(0, 3);
                var logic = driver.Entity("LevelLogic").FindComponent<LevelLogic>();
                var gem0 = logic.ActiveLevelItems[0].Item;
                var gem1 = logic.ActiveLevelItems[1].Item;

                driver.Phone.Swipe(540, 800, 540, 1000);
                Assert.Same(gem0, logic.Level.ActionItems[3, 1]);
                Assert.Null(logic.Level.ActionItems[3, 0]);
                Assert.Same(gem1, logic.currentlyActiveItem.Item);

                driver.Phone.Wait(300);
                driver.Phone.Key("Up");
                Assert.Same(gem1, logic.Level.ActionItems[0, 2]);
                Assert.Same(gem0, logic.currentlyActiveItem.Item);
            }
        }
    }
}
