/*
 * Checks the launch order of scenes, the menu's opening animation, and how pausing, resuming and
 * Back affect the music and the activity.
 */
using System.Linq;
using Last_Move.Scenes;
using Xunit;

namespace Last_Move.Tests
{
    public class StartTests
    {
        [Fact]
        public void LauncherOpensTheSplashThenTheMenuWhoseTitleRisesAndRateBannerDropsIn()
        {
            using (var driver = new GameDriver())
            {
                var scenes = driver.Events.Where(e => e.StartsWith("[scene]")).ToList();
                // Creating the driver has already run the launcher: the splash scene and then the
                // menu, with no other scene.
                Assert.Equal(new[] { "[scene] SplashScene", "[scene] MenuScene" }, scenes);

                var title = driver.Find("UI/Title.png");
                Assert.Null(driver.Find("RateUsRibbon.spritesheet:Active"));

                driver.Phone.Wait(4000);

                // The title must end more than 500 units higher than its starting Y within 4 s.
                Assert.True(driver.Find("UI/Title.png").Bounds.Y < title.Bounds.Y - 500, "the title did not rise");
                Assert.NotNull(driver.Find("RateUsRibbon.spritesheet:Active"));
                Assert.IsType<MenuScene>(driver.Scene);
            }
        }

        [Fact]
        public void LeavingPausesTheMusicReturningResumesItUnlessTheOptionIsOffAndBackFinishes()
        {
            using (var driver = new GameDriver())
            {
                driver.ClearEvents();
                driver.Phone.Pause();
                // Pausing logs exactly one music event, and resuming adds exactly one more.
                Assert.Equal(new[] { "[music] paused" }, driver.Events);

                driver.Phone.Resume();
                Assert.Equal(new[] { "[music] paused", "[music] resumed" }, driver.Events);
                Assert.True(WaveEngine.Framework.Services.WaveServices.MusicPlayer.IsPlaying);

                driver.Game.GameState.Options.IsMusic = false;
                driver.Phone.Pause();
                driver.Phone.Resume();
                // With the music option off, resuming leaves the music stopped.
                Assert.False(WaveEngine.Framework.Services.WaveServices.MusicPlayer.IsPlaying);

                driver.Phone.Back();
                // Back on the menu finishes the activity and logs it.
                Assert.True(driver.Phone.IsFinished);
                Assert.Contains("[activity] finished", driver.Events);
            }
        }
    }
}
