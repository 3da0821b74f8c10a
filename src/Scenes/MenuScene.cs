/*
 * Builds and runs the main menu: a camera, a full-screen overlay, background and title sprites,
 * and a menu panel holding the main buttons and a hidden set of settings buttons. It also builds a
 * store dialog with three purchasable pack panels and arrow paging, a pop-up helper, and a
 * scrolling credits dialog assembled from text rows. Button actions drive the flow: store and
 * credits first deactivate the menu panel's children, then show the overlay, then show the dialog
 * from the overlay's callback. Closing runs the same steps in reverse. Options and Back swap which
 * group of menu-panel children is enabled, and a rate banner is started either after a delay on
 * the first entry or right away on later entries.
 */
using System;
using System.Collections.Generic;
using Last_Move.Behaviors;
using Last_Move.Behaviors.UI;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using Last_Move.Components;
using WaveEngine.Components.UI;
using WaveEngine.Framework.UI;

namespace Last_Move.Scenes
{
    /// <summary>
    /// Keeps references to the entities that later actions toggle or look up, so every field below
    /// is assigned in CreateScene before any button action can run.
    /// </summary>
    public class MenuScene : Scene
    {

        private Dictionary<string, Entity> popUpScreens;

        private Entity playButton;

        private Entity optionsButton;
        private Entity storeButton;

        private Entity fbButton;
        private Entity twitterButton;

        private Entity musicSettingsButton;
        private Entity soundsSettingsButton;
        private Entity resetSettingsButton;
        private Entity backSettingsButton;

        private Entity menuPanel;

        private Helpers.PopUpHelpers popUp;
        private Entity overlay;

        private Entity storePanel;
        private Entity premiumPanel;
        private Entity pack2Panel;
        private Entity pack3Panel;

        private Entity creditsDialog;

        private Entity rateBanner;

        /// <summary>
        /// Lets Start skip the rate banner on the scene's first start, because StartFromSplash
        /// starts it after a delay in that case; it is never set back to true.
        /// </summary>
        private bool isFirstTime = true;

        private Entity testAnim;

        /// <summary>
        /// Starts the rate banner 3000 ms after it is called, using a framework timer. The timer's
        /// callback uses rateBanner, so CreateScene must have run before the timer fires.
        /// </summary>
        public void StartFromSplash()
        {
            WaveServices.TimerFactory.CreateTimer(TimeSpan.FromMilliseconds(3000), () =>
            {
                this.rateBanner.FindComponent<RateBannerBehavior>().Start();
            }, false);
        }

        /// <summary>
        /// On the first start it only clears isFirstTime and returns. Every later start, such as
        /// coming back to the menu from another scene, starts the rate banner at once.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            if (this.isFirstTime)
            {
                this.isFirstTime = false;
                return;
            }

            this.rateBanner.FindComponent<RateBannerBehavior>().Start();
        }

        protected override void CreateScene()
        {
            // The camera comes from a shared helper, so this scene uses the same view setup as the
            // other scenes that call it.
            this.EntityManager.Add(Helpers.ScenesHelpers.CreateCamera());

            // Overlay
            this.overlay = new Entity("Overlay")
                .AddComponent((new Transform2D { Opacity = 0, DrawOrder = -10 }))
                .AddComponent((new Sprite("Content/Assets/UI/Overlay.png")))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new AnimationUI())
                .AddComponent(new OverlayBehavior())
                ;
            // The overlay starts fully transparent. Its draw order of -10 lies between the menu
            // panel (0) and the store and credits dialogs (-11), and the dialog actions fade it in
            // and out through OverlayBehavior.
            this.EntityManager.Add(this.overlay);

            // The helper is only constructed here. Its own entities are built later by
            // popUp.CreateScene, once the overlay and menu panel it receives exist.
            this.popUp = new Helpers.PopUpHelpers();

            var background = new Entity("Background")
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 0.5f),
                    DrawOrder = 2f
                })
                .AddComponent(new Sprite("Content/Assets/UI/BackgroundNew.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new BackgroundBehavior());
            this.EntityManager.Add(background);

            // The falling particles are a child of the background, so they move and draw with it.
            background.AddChild(Helpers.ScenesHelpers.CreateFallingParticles());

            var title = new Entity("Title")
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 0.5f),
                    DrawOrder = 1f
                })
                .AddComponent(new Sprite("Content/Assets/UI/Title.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new TitleBehavior());
            this.EntityManager.Add(title);

            this.menuPanel = new Entity("MenuPanel")
                .AddComponent(new Transform2D {
                    Origin = new Vector2(0.5f, 0.5f),
                    DrawOrder = 0
                })
                .AddComponent(new Sprite("Content/Assets/UI/MenuPanel.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new MenuPanelBehavior());

            // Both animation names are "Active", so pressing the banner does not change how it
            // looks. Pressing it calls the game's rate-us service, and RateBannerBehavior.Start is
            // called separately from StartFromSplash or Start.
            this.rateBanner = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 0),
                    DrawOrder = -5
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/RateUsRibbon.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationActive = "Active",
                    AnimationIdle = "Active",
                    Action = () => ((Game)Game.Current).RateUs.OpenRateUs()
                })
                .AddComponent(new RateBannerBehavior());

            this.EntityManager.Add(this.rateBanner);
            
            // Each main button is a child of menuPanel. Its position is relative to the panel,
            // with the origin at its bottom centre (0.5, 1). Pressing Play switches to the scene
            // stored under "LevelSelectionScene" in the game's scene table.
            this.playButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity("playButton"))
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 1f),
                    LocalX = 10,
                    LocalY = -200,
                    DrawOrder = -1,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/MainMenuButtons.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior()
                {
                    AnimationActive = "PlayPressed",
                    AnimationIdle = "PlayIdle",
                    Action = () => Helpers.ScenesHelpers.SwitchScene(((Game)Game.Current).scenes["LevelSelectionScene"], 1000, false)
                });
            // Every child added to menuPanel is reached by EnableBackground and DisableBackground,
            // which walk ChildEntities. This includes the settings buttons.
            this.menuPanel.AddChild(this.playButton);

            // Options only swaps which menu-panel children are enabled, through ShowOptions. No
            // overlay or dialog is involved.
            this.optionsButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 1f),
                    LocalY = 280,
                    DrawOrder = -1,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/MainMenuButtons.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationIdle = "OptionsIdle",
                    AnimationActive = "OptionsPressed",
                    Action = ShowOptions
                });
            this.menuPanel.AddChild(this.optionsButton);

            this.storeButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 1f),
                    LocalY = 80,
                    DrawOrder = -1,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/MainMenuButtons.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationIdle = "Store",
                    AnimationActive = "StorePressed",
                    Action = () =>
                    {
                        // Runs on every store press, so a pack bought since the last visit shows
                        // "Purchased" on its buy button. The lookup depends on each pack's buy
                        // button being named "buyButton". Buttons are only switched to "Purchased"
                        // here and never switched back.
                        if (((Game)Game.Current).IAP.IsPurchased("premium"))
                        {
                            var buyButton = this.premiumPanel.FindChild("buyButton").FindComponent<ButtonBehavior>();
                            buyButton.AnimationActive = "Purchased";
                            buyButton.AnimationIdle = "Purchased";
                            buyButton.UpdateIdleAnimation();
                        }

                        if (((Game)Game.Current).IAP.IsPurchased("pack2"))
                        {
                            var buyButton = this.pack2Panel.FindChild("buyButton").FindComponent<ButtonBehavior>();
                            buyButton.AnimationActive = "Purchased";
                            buyButton.AnimationIdle = "Purchased";
                            buyButton.UpdateIdleAnimation();
                        }

                        if (((Game)Game.Current).IAP.IsPurchased("pack3"))
                        {
                            var buyButton = this.pack3Panel.FindChild("buyButton").FindComponent<ButtonBehavior>();
                            buyButton.AnimationActive = "Purchased";
                            buyButton.AnimationIdle = "Purchased";
                            buyButton.UpdateIdleAnimation();
                        }

                        // The menu children are deactivated first so the menu buttons cannot be
                        // pressed while the overlay fades in. Store close reverses this with
                        // EnableBackground.
                        this.DisableBackground();
                        this.overlay.FindComponent<OverlayBehavior>().Show(
                            () => 
                            {
                                // Runs as the callback passed to the overlay's Show, so the panel
                                // appears only after the overlay step. Play's ButtonBehavior is
                                // also disabled here, on top of the entity already being
                                // deactivated, and store close re-enables it.
                                this.storePanel.FindComponent<DialogPanelBehavior>().ShowPanel();
                                this.playButton.FindComponent<ButtonBehavior>().Enabled = false;
                            },
                            0.85f
                        );
                    }
                });
            this.menuPanel.AddChild(this.storeButton);

            this.fbButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 1f),
                    LocalY = 390,
                    LocalX = -180,
                    DrawOrder = -1,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/MainMenuButtons.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationIdle = "Fb",
                    AnimationActive = "FbPressed",
                    Action = () => WaveServices.Platform.ShowWebBrowser(new Uri(@"https://facebook.com/lastmovegame"))
                });
            this.menuPanel.AddChild(this.fbButton);

            this.twitterButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 1f),
                    LocalY = 390,
                    LocalX = 180,
                    DrawOrder = -1,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/MainMenuButtons.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationIdle = "Twitter",
                    AnimationActive = "TwitterPressed",
                    Action = () => WaveServices.Platform.ShowWebBrowser(new Uri(@"https://twitter.com/lastmovegame"))
                });
            this.menuPanel.AddChild(this.twitterButton);


            // The toggle's starting state is read from the saved options when the scene is built.
            // Each toggle writes the new value back and saves the options before acting on the
            // music.
            this.musicSettingsButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 1f),
                    LocalX = 0,
                    LocalY = -210,
                    DrawOrder = -2,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/SettingsButtons.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ToggleButtonBehavior
                {
                    AnimationIdle = "MusicIdle",
                    AnimationActive = "MusicPressed",
                    IsActive = ((Game)Game.Current).GameState.Options.IsMusic,
                    Action = (isActive) =>
                    {
                        ((Game)Game.Current).GameState.Options.IsMusic = isActive;
                        ((Game)Game.Current).GameState.SaveOptions();

                        // Only the music toggle changes playback. The sound toggle below only
                        // stores its flag.
                        if (isActive)
                            Helpers.MusicHelpers.ResumeMusic();
                        else
                            Helpers.MusicHelpers.PauseMusic();
                    }
                });
            this.menuPanel.AddChild(this.musicSettingsButton);

            // All four settings buttons are created disabled and become usable only through
            // ShowOptions. They share the panel's space with the main buttons, which ShowOptions
            // disables.
            this.musicSettingsButton.Enabled = false;

            this.soundsSettingsButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 1f),
                    LocalX = 0,
                    LocalY = 0,
                    DrawOrder = -2,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/SettingsButtons.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ToggleButtonBehavior
                {
                    AnimationIdle = "SoundIdle",
                    AnimationActive = "SoundPressed",
                    IsActive = ((Game)Game.Current).GameState.Options.IsSound,
                    Action = (isActive) =>
                    {
                        ((Game)Game.Current).GameState.Options.IsSound = isActive;
                        ((Game)Game.Current).GameState.SaveOptions();
                    }
                });
            this.menuPanel.AddChild(this.soundsSettingsButton);

            this.soundsSettingsButton.Enabled = false;

            // Despite the field name, this button uses the credits animations and opens the
            // credits dialog. It deactivates the menu children, fades in the overlay, then shows
            // the dialog from the overlay callback.
            this.resetSettingsButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 1f),
                    LocalX = 0,
                    LocalY = 210,
                    DrawOrder = -2,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/SettingsButtons.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationActive = "CreditsPressed",
                    AnimationIdle = "CreditsIdle",
                    Action = () =>
                    {
                        this.DisableBackground();
                        this.overlay.FindComponent<OverlayBehavior>().Show(
                            () => {
                                this.creditsDialog.FindComponent<CreditsDialogBehavior>().ShowPanel(
                                    () => {
                                        // This is the callback handed to the credits dialog's
                                        // ShowPanel. It reactivates the menu children, hides the
                                        // dialog, and hides the overlay only once HidePanel calls
                                        // back, so the overlay stays up until the dialog is gone.
                                        this.EnableBackground();

                                        this.creditsDialog.FindComponent<CreditsDialogBehavior>().HidePanel(
                                            () => this.overlay.FindComponent<OverlayBehavior>().Hide()
                                        );
                                    }
                                );
                            },
                            0.95f
                        );
                    }
                });
            this.menuPanel.AddChild(this.resetSettingsButton);
            this.resetSettingsButton.Enabled = false;

            this.backSettingsButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 1f),
                    LocalX = 0,
                    LocalY = 410,
                    DrawOrder = -2,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/SettingsButtons.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationActive = "BackPressed",
                    AnimationIdle = "BackIdle",
                    Action = HideOptions
                });
            this.menuPanel.AddChild(this.backSettingsButton);

            this.backSettingsButton.Enabled = false;

            // The menu panel is added to the scene only after all its children are attached, so
            // they are all in place when it enters the entity manager.
            this.EntityManager.Add(this.menuPanel);

            // buy panel
            this.storePanel = new Entity()
                .AddComponent(new Transform2D {
                    Origin = new Vector2(0.5f, 0.5f),
                    DrawOrder = -11f
                })
                .AddComponent(new Sprite("Content/Assets/UI/StoreScreen/storeMenuPanel1.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new DialogPanelBehavior());

            this.storePanel.AddChild(new Entity()
                .AddComponent(new Transform2D {
                    Origin = new Vector2(0.5f, 0f),
                    Y = -490, DrawOrder = -4
                })
                .AddComponent(new Sprite("Content/Assets/UI/StoreScreen/storeTitle.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha)));

            var storeClose = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D
                {
                    LocalPosition = new Vector2(380, -450),
                    DrawOrder = -2,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/StoreScreen/Buttons.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationIdle = "CloseButton",
                    AnimationActive = "CloseButtonPressed",
                    Action = () => {
                        // Mirrors the store button in reverse. It reactivates the menu children,
                        // then hides the panel, and in HidePanel's callback hides the overlay and
                        // turns Play's ButtonBehavior back on.
                        this.EnableBackground();
                        this.storePanel.FindComponent<DialogPanelBehavior>().HidePanel(
                            () => {
                                this.overlay.FindComponent<OverlayBehavior>().Hide();
                                this.playButton.FindComponent<ButtonBehavior>().Enabled = true;
                            }
                        );
                    }
                });

            this.storePanel.AddChild(storeClose);

            // Shared by both arrow buttons as the list of pages they step through. Its order is
            // premium, pack2, pack3.
            var testStorePanels = new List<Entity>();
            // Base vertical offset for the pack panels. The premium panel sits 32 higher, at -112,
            // while pack2 and pack3 both sit at -80.
            var panelHeights = -80;

            // The pack panels overlap in the same spot and start disabled, so which one is visible
            // is left to the arrow buttons working on the shared list.
            this.premiumPanel = new Entity()
                    .AddComponent(new Transform2D {
                        Origin = new Vector2(0.5f, 0.5f),
                        LocalX = 60f,
                        DrawOrder = -3f,
                        Y = panelHeights - 32
                    })
                    .AddComponent(new Sprite("Content/Assets/UI/StoreScreen/premium1.png"))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                    .AddComponent(new PanelBehavior());
            this.premiumPanel.Enabled = false;

            // The entity name "buyButton" is what the store button looks up with FindChild to mark
            // a bought pack. The button starts disabled along with its panel.
            var premiumBuyButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity("buyButton") { Enabled = false }
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 0f),
                    LocalPosition = new Vector2(-50f, 238f),
                    DrawOrder = -2,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/StoreScreen/buyButton.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationIdle = "Idle",
                    AnimationActive = "Clicked",
                    Action = async () =>
                    {
                        // A pack already bought does nothing when pressed, which matches the
                        // "Purchased" look set by the store button.
                        if (!((Game)Game.Current).IAP.IsPurchased("premium"))
                        {
                            // The purchase call is awaited, so the rest of this lambda runs after
                            // the store call finishes. Item1 is the result flag and Item2 is the
                            // text the pop-up shows.
                            var res = await ((Game)Game.Current).IAP.Purchase("premium");

                            // Both branches show Item2 in the pop-up and hide the store panel with
                            // an empty callback. Unlike store close, this path leaves the overlay,
                            // the menu children and Play's ButtonBehavior as they are.
                            if (res.Item1)
                            {
                                popUp.show(res.Item2);
                                this.storePanel.FindComponent<DialogPanelBehavior>().HidePanel(() => { });
                            }
                            else
                            {
                                popUp.show(res.Item2);
                                this.storePanel.FindComponent<DialogPanelBehavior>().HidePanel(() => { });
                            }
                        }
                    }
                }));
            this.premiumPanel.AddChild(premiumBuyButton);

            this.pack2Panel = new Entity()
                    .AddComponent(new Transform2D {
                        Origin = new Vector2(0.5f, 0.5f),
                        LocalX = 60f,
                        DrawOrder = -1f,
                        Y = panelHeights
                    })
                    .AddComponent(new Sprite("Content/Assets/UI/StoreScreen/pack21.png"))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                    .AddComponent(new PanelBehavior());
            this.pack2Panel.Enabled = false;

            var pack2BuyButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity("buyButton") { Enabled = false }
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 0f),
                    LocalPosition = new Vector2(-50f, 270f),
                    DrawOrder = -2,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/StoreScreen/buyButton.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationIdle = "Idle",
                    AnimationActive = "Clicked",

                    Action = async () =>
                    {
                        if (!((Game)Game.Current).IAP.IsPurchased("pack2"))
                        {
                            // This pack goes through PurchasePack with its id and a number, not
                            // through Purchase like premium. The result tuple is handled the same
                            // way.
                            var res = await ((Game)Game.Current).IAP.PurchasePack("pack2", 2);

                            if (res.Item1)
                            {
                                popUp.show(res.Item2);
                                this.storePanel.FindComponent<DialogPanelBehavior>().HidePanel(() => { });
                            }
                            else
                            {
                                popUp.show(res.Item2);
                                this.storePanel.FindComponent<DialogPanelBehavior>().HidePanel(() => { });
                            }
                        }
                    }
                }));
            this.pack2Panel.AddChild(pack2BuyButton);

            this.pack3Panel = new Entity()
                    .AddComponent(new Transform2D {
                        Origin = new Vector2(0.5f, 0.5f),
                        LocalX = 60f,
                        DrawOrder = -1f,
                        Y = panelHeights
                    })
                    .AddComponent(new Sprite("Content/Assets/UI/StoreScreen/pack31.png"))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                    .AddComponent(new PanelBehavior());
            this.pack3Panel.Enabled = false;

            var pack3BuyButton = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity("buyButton") { Enabled = false }
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 0f),
                    LocalPosition = new Vector2(-50f, 270f),
                    DrawOrder = -2,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/StoreScreen/buyButton.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationIdle = "Idle",
                    AnimationActive = "Clicked",

                    Action = async () =>
                    {
                        if (!((Game)Game.Current).IAP.IsPurchased("pack3"))
                        {
                            // Same flow as pack2, with the pack3 id and its own number passed to
                            // PurchasePack.
                            var res = await ((Game)Game.Current).IAP.PurchasePack("pack3", 3);

                            if (res.Item1)
                            {
                                popUp.show(res.Item2);
                                this.storePanel.FindComponent<DialogPanelBehavior>().HidePanel(() => { });
                            }
                            else
                            {
                                popUp.show(res.Item2);
                                this.storePanel.FindComponent<DialogPanelBehavior>().HidePanel(() => { });
                            }
                        }
                    }
                }));
            this.pack3Panel.AddChild(pack3BuyButton);

            testStorePanels.Add(this.premiumPanel);
            testStorePanels.Add(this.pack2Panel);
            testStorePanels.Add(this.pack3Panel);

            // The three pack panels become children of the store panel, so they show and hide with
            // it. The arrows reach them through testStorePanels.
            this.storePanel.AddChild(this.premiumPanel);
            this.storePanel.AddChild(this.pack2Panel);
            this.storePanel.AddChild(this.pack3Panel);

            // add buy arrow
            var rightArrow = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity()
                .AddComponent(new Transform2D
                {
                    X = 413,
                    Y = 0,
                    Origin = new Vector2(0f, 0.5f),
                    DrawOrder = -1
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/StoreScreen/arrows.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D { CurrentAnimation = "Disabled", PlayAutomatically = false })
                .AddComponent(new ArrowButtonBehavior
                {
                    ArrowType = ArrowButtonBehavior.ArrowTypeValue.Right,
                    MenuScene = this,
                    storePanels = testStorePanels
                }));

            // The left arrow reuses the same atlas and is mirrored with FlipHorizontally. Its
            // origin is on the right, so it extends leftward from x = -410.
            var leftArrow = Helpers.ScenesHelpers.AppendInterfaceInput(new Entity()
                .AddComponent(new Transform2D
                {
                    X = -410,
                    Y = 3,
                    Origin = new Vector2(1f, 0.5f),
                    DrawOrder = -1,
                    Effect = SpriteEffects.FlipHorizontally
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/StoreScreen/arrows.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D { CurrentAnimation = "Disabled", PlayAutomatically = false })
                .AddComponent(new ArrowButtonBehavior
                {
                    ArrowType = ArrowButtonBehavior.ArrowTypeValue.Left,
                    MenuScene = this,
                    storePanels = testStorePanels
                }));

            // Each arrow gets a reference to the other here rather than in its initializer,
            // because the other entity does not exist yet when the first one is built.
            rightArrow.FindComponent<ArrowButtonBehavior>().leftArrow = leftArrow;
            leftArrow.FindComponent<ArrowButtonBehavior>().rightArrow = rightArrow;

            this.storePanel.AddChild(rightArrow);
            this.storePanel.AddChild(leftArrow);

            this.EntityManager.Add(this.storePanel);

            // Must run after the overlay and menu panel exist, since both are handed to the pop-up
            // helper.
            this.popUp.CreateScene(this.EntityManager, this.overlay, this.menuPanel);

            // Credits start
            var placement = 0;


            // Row spacing for every credits line, passed as offsetY.
            var startUp = 35;
            // Credits
            var creditDict = new Dictionary<string, Entity>();
            // With startY 0 and two strings, rows land at 0 and 35, and placement comes back as
            // 105. That leaves an empty 35-unit gap before the next block. Each key must be
            // unique, because Dictionary.Add throws on a duplicate.
            creditDict.Add(
                "Project Manager", this.makeEntityForCredits(new List<string> {
                "Project Manager",
                "Sam Carter",
                }, new List<Color>() {
                Color.White,
                new Color("cececeff")
                }, startUp, 0, out placement));

            // The current placement is read as the argument before the call overwrites it through
            // out. Here three rows land at 105, 140 and 175, and placement becomes 245.
            creditDict.Add(
                "Programmer", this.makeEntityForCredits(new List<string> {
                "Programmer",
                "Sam Carter",
                "Robin Hale"
                }, new List<Color>() {
                Color.White,
                new Color("cececeff")
                }, startUp, placement, out placement));

            creditDict.Add(
                "Game Design", this.makeEntityForCredits(new List<string> {
                "Game Design",
                "Robin Hale",
                }, new List<Color>() {
                Color.White,
                new Color("cececeff")
                }, startUp, placement, out placement));

            creditDict.Add(
                "Artists", this.makeEntityForCredits(new List<string> {
                "Artists",
                "Sam Carter",
                "Robin Hale"
                }, new List<Color>() {
                Color.White,
                new Color("cececeff")
                }, startUp, placement, out placement));

            creditDict.Add(
                "Special Thanks", this.makeEntityForCredits(new List<string> {
                "Special Thanks",
                "Chris Doe",
                "Pat Lane",
                "Jordan Reed"
                }, new List<Color>() {
                Color.White,
                new Color("cececeff")
                }, startUp, placement, out placement));


            // Each string becomes its own row. The first string takes colors[0] and every later
            // one takes colors[1], so this block advances placement by (8 + 1) × 35.
            creditDict.Add(
                "Sound", this.makeEntityForCredits(new List<string> {
                "Sound",
                "Light Puzzle 2",
                "Mysterious Puzzle",
                "by Dana Fox",
                "www.soundimage.org",
                "",
                "Motivated",
                "www.dl-sounds.com"
                }, new List<Color>() {
                Color.White,
                new Color("cececeff")
                }, startUp, placement, out placement));

            creditDict.Add(
                "Sound Effects", this.makeEntityForCredits(new List<string> {
                "Sound Effects",
                "----------------------",
                "Switch-ON - Livingroom",
                "SampleUser42",
                "www.freesound.org",
                "----------------------",
                "click-switch",
                "moving-block",
                "NoiseForFun.com ",
                "----------------------",
                "impact_rock_small_hit_solid_ground",
                "multimedia_button_click",
                "Sound effects obtained from www.zapsplat.com"
                }, new List<Color>() {
                Color.White,
                new Color("cececeff")
                }, startUp, placement, out placement));

            // The vertical order on screen follows the creation order above, because positions
            // come from placement. The order of these AddChild calls does not matter, which is why
            // Artists can be attached before Game Design. Showing and hiding the dialog is left to
            // CreditsDialogBehavior.
            this.creditsDialog = new Entity()
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(0.5f, 0.5f),
                    DrawOrder = -11
                })
                .AddComponent(new CreditsDialogBehavior())
                    .AddChild(creditDict["Project Manager"])
                    .AddChild(creditDict["Programmer"])
                    .AddChild(creditDict["Artists"])
                    .AddChild(creditDict["Game Design"])
                    .AddChild(creditDict["Special Thanks"])
                    .AddChild(creditDict["Sound"])
                    .AddChild(creditDict["Sound Effects"]);

            this.EntityManager.Add(this.creditsDialog);
        }

        /// <summary>
        /// Wraps a centred 400-wide text block in a parent entity whose only job is to carry the
        /// row's Y offset. Returns the parent, so callers position rows by that offset.
        /// </summary>
        protected Entity makeTextBlock(string text, Color color, int offsetY)
        {
            Entity entity = new Entity()
                .AddComponent(new Transform2D
                {
                    Y = offsetY,
                    Origin = new Vector2(0),
                });

            // AddChild returns the entity it was called on, so the caller receives the positioned
            // parent, not the text block's own entity.
            return entity.AddChild(new AlphaTextBlock
                {
                    Text = text,
                    FontPath = "Content/Assets/Fonts/LastMoveFont_16.ttf",
                    TextAlignment = TextAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Foreground = color,
                    Width = 400,
                }.Entity);
        }

        /// <summary>
        /// Builds one credits block. The first string is drawn in colors[0] and every other string
        /// in colors[1], one row per offsetY starting at startY. retStartY is set one extra row
        /// below the last line. With an empty list, no rows are added and retStartY is startY +
        /// offsetY. A list of two or more strings needs at least two colors.
        /// </summary>
        protected Entity makeEntityForCredits(List<string> ids, List<Color> colors, int offsetY, int startY, out int retStartY)
        {
            bool first = true;

            // Every block shares this base position, scale and draw order, so only the startY
            // offsets keep the blocks from overlapping.
            Entity main = new Entity()
                .AddComponent(new Transform2D
                {
                    X = -450,
                    Y = -1900,
                    Scale = new Vector2(2),
                    Origin = new Vector2(0),
                    DrawOrder = -11,
                });

            int Y = startY;
            // The lambda captures Y and first. Y grows by offsetY after every row, whichever color
            // was used.
            ids.ForEach((id) =>
            {
                if (first)
                {
                    main.AddChild(this.makeTextBlock(id, colors[0], Y));
                    first = false;
                    Y += offsetY;
                }
                else
                {
                    main.AddChild(this.makeTextBlock(id, colors[1], Y));
                    Y += offsetY;
                }
            });

            // Adding offsetY once more puts the extra empty row between this block and the next.
            retStartY = Y + offsetY;

            return main;
        }

        /// <summary>
        /// Toggles IsActive on every menu-panel child. This is separate from the Enabled flag that
        /// ShowOptions and HideOptions switch, so restoring one leaves the other unchanged.
        /// </summary>
        protected void EnableBackground()
        {
            foreach (Entity entity in this.menuPanel.ChildEntities)
            {
                entity.IsActive = true;
            }
        }

        /// <summary>
        /// Deactivates every child, including the settings buttons, while a dialog is open.
        /// </summary>
        protected void DisableBackground()
        {
            foreach (Entity entity in this.menuPanel.ChildEntities)
            {
                entity.IsActive = false;
            }
        }
        /// <summary>
        /// Hides the five main buttons and brings up the four settings buttons in the same panel.
        /// Back calls HideOptions to undo this exactly.
        /// </summary>
        protected void ShowOptions()
        {
            this.playButton.Enabled = false;
            this.optionsButton.Enabled = false;
            this.storeButton.Enabled = false;

            this.fbButton.Enabled = false;
            this.twitterButton.Enabled = false;

            this.musicSettingsButton.Enabled = true;
            this.soundsSettingsButton.Enabled = true;
            this.resetSettingsButton.Enabled = true;
            this.backSettingsButton.Enabled = true;
        }

        /// <summary>
        /// The exact inverse of ShowOptions. It disables the settings group first, then re-enables
        /// the main buttons.
        /// </summary>
        protected void HideOptions()
        {
            this.musicSettingsButton.Enabled = false;
            this.soundsSettingsButton.Enabled = false;
            this.resetSettingsButton.Enabled = false;
            this.backSettingsButton.Enabled = false;

            this.playButton.Enabled = true;
            this.optionsButton.Enabled = true;
            this.storeButton.Enabled = true;

            this.fbButton.Enabled = true;
            this.twitterButton.Enabled = true;
        }
    }
}
