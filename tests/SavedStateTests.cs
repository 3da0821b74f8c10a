/*
 * Each restart test records the driver's data folder, disposes the driver, then starts a second
 * GameDriver on that folder and checks what came back. The first run sets a best score, or turns
 * music off, and the second run reads the score, statistics or option from storage and checks how
 * the menu shows them. The sound test needs no restart and checks only the effect within one run.
 */
using System.IO;
using System.Linq;
using Last_Move.Scenes;
using WaveEngine.Framework.Services;
using Xunit;

namespace Last_Move.Tests
{
    /// <summary>
    /// What the game keeps between runs on the same data folder.
    /// </summary>
    public class SavedStateTests
    {
        [Fact]
        public void ABestScoreAndTheStatisticsSurviveARestartAndTheLevelSelectionShowsTheScore()
        {
            string data;
            using (var driver = new GameDriver())
            {
                data = driver.DataFolder;
                // Pack 0, level 0 opens with a dialog that has the store close button, and the
                // dialog must be closed before the keys move anything.
                driver.OpenLevel(0, 0);
                driver.Phone.Wait(1000);
                driver.TapOn("StoreScreen/Buttons.spritesheet:CloseButton");
                driver.Phone.Wait(700);
                driver.ClearEvents();
                // Four moves finish the level, so the expected best score is 4.
                foreach (var key in new[] { "Right", "Right", "Down", "Down" })
                {
                    driver.Phone.Key(key);
                    driver.Phone.Wait(300);
                }

                // Waits up to 5000 ms for the save event instead of a fixed time, so the scores
                // are stored before the first driver is disposed.
                Assert.True(driver.Phone.WaitUntil(() => driver.Events.Contains("[storage] wrote LevelsScores"), 5000));
            }

            using (var driver = new GameDriver(data))
            {
                // OpenLevel(0, 0) is read back as GetLevelScore(1, 0): the first index is one
                // higher in the score store, 0 becoming 1.
                Assert.Equal(4, driver.Game.GameState.LevelsScores.GetLevelScore(1, 0));
                // The one finished run counts as a single level play.
                Assert.Equal(1, driver.Game.GameState.Statistics.LevelPlays);

                driver.Phone.Wait(3000);
                driver.TapOn("MainMenuButtons.spritesheet:PlayIdle");
                driver.Phone.Wait(500);
                Assert.NotNull(driver.Find("LevelSelectionScreen/unCompletedGem.png"));
                Assert.NotNull(driver.Find("LevelSelectionScreen/completedGem.png"));
                // With one level completed, both gem images appear, and ten level items are drawn
                // locked.
                Assert.Equal(10, StandIn.Screen.Listing.Count(d => d.What.EndsWith("LevelItemLock.png")));
            }
        }

        [Fact]
        public void TurningMusicOffIsSavedPausesTheMusicAndKeepsItOffAfterARestart()
        {
            string data;
            using (var driver = new GameDriver())
            {
                data = driver.DataFolder;
                // Music is playing at launch while the option is still on.
                Assert.True(WaveServices.MusicPlayer.IsPlaying);
                driver.Phone.Wait(3000);
                driver.TapOn("MainMenuButtons.spritesheet:OptionsIdle");
                driver.ClearEvents();
                // The music button is drawn as MusicPressed while music is on, and tapping it
                // turns music off.
                driver.TapOn("SettingsButtons.spritesheet:MusicPressed");

                Assert.Contains("[music] paused", driver.Events);
                Assert.False(WaveServices.MusicPlayer.IsPlaying);
                Assert.False(driver.Game.GameState.Options.IsMusic);
            }

            using (var driver = new GameDriver(data))
            {
                // After the restart the saved option keeps the music stopped, and the button is
                // drawn as MusicIdle.
                Assert.False(WaveServices.MusicPlayer.IsPlaying);
                driver.Phone.Wait(3000);
                driver.TapOn("MainMenuButtons.spritesheet:OptionsIdle");
                Assert.NotNull(driver.Find("SettingsButtons.spritesheet:MusicIdle"));
            }
        }

        [Fact]
        public void WithSoundOffAButtonPressPlaysNoSoundAndBackReturnsToTheMainButtons()
        {
            using (var driver = new GameDriver())
            {
                driver.Phone.Wait(3000);
                driver.TapOn("MainMenuButtons.spritesheet:OptionsIdle");
                // Opening the options replaces the main menu buttons.
                Assert.Null(driver.Find("MainMenuButtons.spritesheet:PlayIdle"));
                driver.TapOn("SettingsButtons.spritesheet:SoundPressed");
                Assert.False(driver.Game.GameState.Options.IsSound);

                driver.ClearEvents();
                driver.TapOn("SettingsButtons.spritesheet:BackIdle");

                // With sound off, the Back tap logs no sound event, and the main buttons replace
                // the settings buttons.
                Assert.DoesNotContain(driver.Events, e => e.StartsWith("[sound]"));
                Assert.NotNull(driver.Find("MainMenuButtons.spritesheet:PlayIdle"));
                Assert.Null(driver.Find("SettingsButtons.spritesheet:BackIdle"));
            }
        }
    }
}
