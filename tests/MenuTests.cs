/*
 * Drives the menu through GameDriver, which taps drawn items by their sprite or text name, waits
 * on the phone's clock, and reads scenes, entities, the screen listing and the event log. The
 * tests cover the overlay fade with its callback, Play and Back between menu and level selection,
 * credits over the overlay, and store paging and buying. They also cover the social buttons. Each
 * test owns one driver in a using block. The store test switches the billing flag to complete
 * purchases partway through, so taps before and after it behave differently.
 */
using System.Linq;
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

                // Show takes a callback and a target opacity, and the callback should run only
                // after the fade has finished.
                overlay.FindComponent<Behaviors.OverlayBehavior>().Show(() => calls++, 0.85f);
                driver.Phone.Wait(100);
                // At 100 ms the fade is still running, so the count is still zero.
                Assert.Equal(0, calls);

                driver.Phone.Wait(200);
                // After 300 ms in total the fade has ended, and the callback has run exactly once.
                Assert.Equal(1, calls);
                // The overlay stops at the opacity passed to Show, 0.85, not at full opacity.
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
                driver.WaitFor<LevelSelectionScene>();

                driver.Phone.Wait(500);
                // Half a second after the scene switch the level items are drawn, and the first
                // pack ribbon is shown in its active state.
                Assert.NotNull(driver.Find("LevelItem.spritesheet:Idle"));
                Assert.NotNull(driver.Find("PackRibbons.spritesheet:1Active"));

                driver.TapOn("BackButton.spritesheet:Idle");
                driver.WaitFor<MenuScene>();
            }
        }

        [Fact]
        public void TheCreditsScrollOverTheOverlayAndTheMenuReturnsWhenTheyEnd()
        {
            using (var driver = new GameDriver())
            {
                driver.Phone.Wait(3000);
                driver.TapOn("MainMenuButtons.spritesheet:OptionsIdle");
                driver.TapOn("SettingsButtons.spritesheet:CreditsIdle");
                // The overlay transform and the menu panel are captured before waiting, so the
                // later checks read these same objects.
                var overlay = driver.Entity("Overlay").FindComponent<WaveEngine.Framework.Graphics.Transform2D>();
                var menuPanel = driver.Entity("MenuPanel");

                driver.Phone.Wait(5000);
                Assert.Equal(0.95f, overlay.Opacity);
                // Some text must be drawn with Y between 0 and 1920, so credit lines are on screen
                // while they scroll.
                Assert.Contains(StandIn.Screen.Listing, d => d.What.StartsWith("text \"") && d.Bounds.Y > 0 && d.Bounds.Y < 1920);
                // Every child of the menu panel is inactive while the credits run.
                Assert.All(menuPanel.ChildEntities, e => Assert.False(e.IsActive));

                // After 12 s in total the credits have ended, so the overlay is back at 0 and the
                // panel children are active again.
                driver.Phone.Wait(7000);
                Assert.Equal(0, overlay.Opacity);
                Assert.All(menuPanel.ChildEntities, e => Assert.True(e.IsActive));
                // The menu returns to the settings buttons it left, not to the main buttons.
                Assert.NotNull(driver.Find("SettingsButtons.spritesheet:BackIdle"));
            }
        }

        [Fact]
        public void TheStoreDialogPagesItsProductsAndBuysThemOnlyWhenPaid()
        {
            using (var driver = new GameDriver())
            {
                driver.Phone.Wait(3000);
                driver.TapOn("MainMenuButtons.spritesheet:Store");
                driver.Phone.Wait(1000);
                Assert.NotNull(driver.Find("StoreScreen/premium1.png"));
                // The store opens on the premium page with one arrow disabled.
                Assert.NotNull(driver.Find("arrows.spritesheet:Disabled"));

                // On the first page only one arrow is active, so tapping it by name moves on to
                // the pack2 page.
                driver.TapOn("arrows.spritesheet:Active");
                driver.Phone.Wait(100);
                Assert.Null(driver.Find("StoreScreen/premium1.png"));
                Assert.NotNull(driver.Find("StoreScreen/pack21.png"));
                // On the pack2 page both arrows are active, so the one with the largest X is
                // chosen to move on to pack3.
                driver.TapOn(driver.FindAll("arrows.spritesheet:Active").OrderBy(d => d.Bounds.X).Last());
                driver.Phone.Wait(100);
                Assert.NotNull(driver.Find("StoreScreen/pack31.png"));
                // Tapping by name from pack3 leads back to pack2, the page the buy tap below acts
                // on.
                driver.TapOn("arrows.spritesheet:Active");
                driver.Phone.Wait(100);
                Assert.NotNull(driver.Find("StoreScreen/pack21.png"));

                driver.TapOn("buyButton.spritesheet:Idle");
                driver.Phone.Wait(1000);
                // Billing answers unpaid by default, so the buy tap logs the failure and shows the
                // failure text.
                Assert.Contains("[billing] purchase pack2: not paid", driver.Events);
                Assert.NotNull(driver.Find("text \"Purchase failed!\""));
                driver.TapOn("StoreScreen/Buttons.spritesheet:CloseButton");
                driver.Phone.Wait(1000);

                // Purchases complete from here on in this test.
                Plugin.InAppBilling.InAppBillingImplementation.CompletesPurchases = true;
                driver.TapOn("MainMenuButtons.spritesheet:Store");
                driver.Phone.Wait(1000);
                // The store reopens on the pack2 page, so buying without paging buys pack2.
                driver.TapOn("buyButton.spritesheet:Idle");
                driver.Phone.Wait(1000);
                Assert.NotNull(driver.Find("text \"Purchase successful\""));
                Assert.True(driver.Game.IAP.IsPurchased("pack2"));
                // A completed purchase is recorded both by the IAP service and in the game state.
                Assert.True(driver.Game.GameState.IAPurchase.getPurchase("pack2"));
                driver.TapOn("StoreScreen/Buttons.spritesheet:CloseButton");
                driver.Phone.Wait(1000);

                driver.TapOn("MainMenuButtons.spritesheet:Store");
                driver.Phone.Wait(1000);
                // On a later visit the buy button is drawn in its purchased state.
                Assert.NotNull(driver.Find("buyButton.spritesheet:Purchased"));
                driver.TapOn("StoreScreen/Buttons.spritesheet:CloseButton");
                driver.Phone.Wait(1000);
                Assert.Null(driver.Find("StoreScreen/pack21.png"));
                Assert.Equal(0, driver.Entity("Overlay").FindComponent<WaveEngine.Framework.Graphics.Transform2D>().Opacity);
                // After closing, the store page is gone, the overlay is cleared and the play
                // button is enabled, so Play still reaches level selection.
                Assert.True(driver.Entity("playButton").FindComponent<Behaviors.UI.ButtonBehavior>().Enabled);

                driver.TapOn("MainMenuButtons.spritesheet:PlayIdle");
                driver.WaitFor<LevelSelectionScene>();
            }
        }

        [Fact]
        public void TheFacebookAndTwitterButtonsOpenTheirPagesAndTheRateBannerTheStoreReview()
        {
            using (var driver = new GameDriver())
            {
                // This test waits longer than the others, because StartTests finds the rate banner
                // only after the menu intro and not at launch.
                driver.Phone.Wait(4500);
                driver.TapOn("MainMenuButtons.spritesheet:Fb");
                driver.TapOn("MainMenuButtons.spritesheet:Twitter");
                driver.TapOn("RateUsRibbon.spritesheet:Active");

                Assert.Contains("[browser] https://facebook.com/lastmovegame", driver.Events);
                Assert.Contains("[browser] https://twitter.com/lastmovegame", driver.Events);
                // Only the prefix of the review event is checked, not its target.
                Assert.Contains(driver.Events, e => e.StartsWith("[review] "));
            }
        }
    }
}
