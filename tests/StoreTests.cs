/*
 * Covers the rewarded video that reveals a level's move counter, and buying pack2 from its lock in
 * level selection, first unpaid and then paid. The paid purchase is also checked after a restart
 * on the same data folder. OpenPack2Lock brings each purchase test to the pack 2 page first.
 */
using Last_Move.Levels;
using Plugin.InAppBilling;
using Xunit;

namespace Last_Move.Tests
{
    /// <summary>
    /// Ads, purchases and the store: the billing stand-in answers unpaid unless a test sets it to
    /// complete purchases.
    /// </summary>
    public class StoreTests
    {
        [Fact]
        public void TheTipsWatchVideoRevealsTheMovesCounterAfterTheRewardedVideo()
        {
            using (var driver = new GameDriver())
            {
                try
                {
                    driver.OpenLevel(0, 4);
                    var counter = driver.Entity("TotalScoreTextBlock").FindComponent<WaveEngine.Framework.Graphics.Transform2D>();
                    var tip = driver.Entity("Tip").FindComponent<WaveEngine.Framework.Graphics.Transform2D>();
                    // The moves counter on pack 0, level 4 is hidden until the tip's video is
                    // watched.
                    Assert.Equal(0, counter.Opacity);

                    driver.TapOn("TipSS.spritesheet:Idle");
                    driver.Phone.Wait(1000);
                    driver.ClearEvents();
                    driver.TapOn("OutOfEnergyScreen/Buttons.spritesheet:WatchVideoButton");

                    Assert.Contains("[ad] rewarded video shown, reward given", driver.Events);
                    // After the reward the counter is visible and reads 0/16 before any move, and
                    // the tip is hidden.
                    Assert.Equal("0/16", driver.Entity("TotalScoreTextBlock").FindComponent<Components.AlphaTextBlockRenderer>().Text);
                    Assert.Equal(1, counter.Opacity);
                    Assert.Equal(0, tip.Opacity);
                }
                finally
                {
                    // tipWatched sits on the level data in LevelsInfo.packs, which outlives the
                    // driver, so it is reset even when an assertion fails, and later tests then
                    // find the tip unwatched.
                    LevelsInfo.packs[0].levels[4].tipWatched = false;
                }
            }
        }

        [Fact]
        public void BuyingPack2FromItsLockWithTheUnpaidStoreShowsPurchaseFailedAndLeavesItLocked()
        {
            using (var driver = new GameDriver())
            {
                this.OpenPack2Lock(driver);
                // Events are cleared after the navigation, so only the purchase's events are
                // checked.
                driver.ClearEvents();
                driver.TapOn("UnlockButton.spritesheet:Idle");
                driver.Phone.Wait(1000);

                Assert.Contains("[billing] purchase pack2: not paid", driver.Events);
                Assert.NotNull(driver.Find("text \"Purchase failed!\""));
                // The chain image still drawn shows that pack 2 stays locked.
                Assert.NotNull(driver.Find("LevelSelectionScreen/Chain.png"));
                Assert.False(driver.Game.IAP.IsPurchased("pack2"));
            }
        }

        [Fact]
        public void APaidPack2PurchaseUnlocksThePackAndIsStillOwnedAfterARestart()
        {
            string data;
            using (var driver = new GameDriver())
            {
                data = driver.DataFolder;
                this.OpenPack2Lock(driver);
                // Purchases are set to complete after the navigation but before the unlock tap.
                InAppBillingImplementation.CompletesPurchases = true;
                driver.TapOn("UnlockButton.spritesheet:Idle");
                driver.Phone.Wait(1000);

                Assert.NotNull(driver.Find("text \"Purchase successful\""));
                // With the purchase completed, the chain is removed at once.
                Assert.Null(driver.Find("LevelSelectionScreen/Chain.png"));
                Assert.True(driver.Game.IAP.IsPurchased("pack2"));
            }

            using (var driver = new GameDriver(data))
            {
                Assert.True(driver.Game.IAP.IsPurchased("pack2"));
                this.OpenPack2Lock(driver);
                // Ownership loaded from the data folder draws pack 2 with level items and no
                // chain.
                Assert.Null(driver.Find("LevelSelectionScreen/Chain.png"));
                Assert.NotNull(driver.Find("LevelItem.spritesheet:Idle"));
            }
        }

        /// <summary>
        /// Waits 3000 ms on the menu, taps Play, waits 500 ms for level selection, then taps the
        /// pack 2 ribbon and waits 100 ms for that page.
        /// </summary>
        private void OpenPack2Lock(GameDriver driver)
        {
            driver.Phone.Wait(3000);
            driver.TapOn("MainMenuButtons.spritesheet:PlayIdle");
            driver.Phone.Wait(500);
            driver.TapOn("PackRibbons.spritesheet:2");
            driver.Phone.Wait(100);
        }
    }
}
