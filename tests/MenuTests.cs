using Last_Move.Scenes;
using Xunit;

namespace Last_Move.Tests
{
    public class MenuTests
    {
        [Fact]
        public void TheOverlayRunsItsCallbackOnceFadedInAtItsTargetOpacity()
        {
            using (var driver = new GameDriver())
            {
                var overlay = driver.Entity("Overlay");
                int calls = 0;

                overlay.FindComponent<Behaviors.OverlayBehavior>().Show(() => calls++, 0.85f);
                driver.Phone.Wait(100);
                Assert.Equal(0, calls);

                driver.Phone.Wait(200);
                Assert.Equal(1, calls);
                Assert.Equal(0.85f, overlay.FindComponent<WaveEngine.Framework.Graphics.Transform2D>().Opacity);
            }
        }

        [Fact]
        public void PlayOpensTheLevelSelectionAndItsBackButtonReturnsToTheMenu()
        {
            using (var driver = new GameDriver())
            {
                driver.Phone.Wait(3000);
                driver.TapOn("MainMenuButtons.spritesheet:PlayIdle");
                Assert.IsType<LevelSelectionScene>(driver.Scene);

                driver.Phone.Wait(500);
                Assert.NotNull(driver.Find("LevelItem.spritesheet:Idle"));
                Assert.NotNull(driver.Find("PackRibbons.spritesheet:1Active"));

                driver.TapOn("BackButton.spritesheet:Idle");
                Assert.IsType<MenuScene>(driver.Scene);
            }
        }
    }
}
