/*
 * Builds and runs one puzzle level. CreateScene looks up the level entry from the pack and level
 * indices. It then lays out the top bar, the board returned by ScenesHelpers.BuildLevel, and
 * several modal panels (tutorial, tip, pause, end, store) that sit behind one shared overlay. The
 * LevelLogic entity reports each move through SetMovesCount and a finished level through
 * ShowEndMenu, which fills in the score and, after a delay, has the overlay open the end panel.
 * Most dialogs open with DisableBackground plus an overlay show and close with EnableBackground
 * plus an overlay hide, so the board and its input stay inert while a panel is up. Start runs once
 * the scene is built, shows the level's tutorial screen and picks an ad from the saved restart
 * counter.
 */
using Last_Move.Behaviors;
using Last_Move.Behaviors.UI;
using Last_Move.Behaviors.UI.Level;
using Last_Move.Components;
using Last_Move.Helpers;
using Last_Move.Input;
using Last_Move.LevelItems;
using Last_Move.Levels;
using System.Collections.Generic;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Components.Graphics3D;
using WaveEngine.Components.Particles;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Resources;
using WaveEngine.Framework.Services;
using WaveEngine.Framework.Threading;
using WaveEngine.Framework.UI;
using WaveEngine.Materials;
using WaveEngine.Components.UI;
using System;

namespace Last_Move.Scenes
{
    /// <summary>
    /// Callers set activeLevelId and ActiveLevelPackIndex before the scene is built, because
    /// CreateScene indexes LevelsInfo.packs with them straight away. A pair that points outside the
    /// packs or the pack's levels throws there, before any entity exists.
    /// </summary>
    class LevelScene : Scene
    {
        /// <summary>
        /// Index into the current pack's levels array. It is also passed to LevelLogic and to every
        /// LevelLoadingScene this scene starts, whether for a restart (same id) or for the next
        /// level.
        /// </summary>
        public int activeLevelId = 0;

        /// <summary>
        /// Selects the pack in LevelsInfo.packs and is passed on to LevelLogic and the loading
        /// scenes. getPackColor also reads it to pick the tint for the end screen: 0 to 5 have
        /// their own colour, and any other value gets opaque black.
        /// </summary>
        public int ActiveLevelPackIndex
        {
            get;
            set;
        }

        private int tutorial = 0;
        /// <summary>
        /// Becomes true once the tip has been unlocked in this scene instance. The tip button's
        /// action checks it together with the level's tipWatched flag before opening the tip menu.
        /// </summary>
        private bool tipUsed = false;

        /// <summary>
        /// Entry for the current level, taken from LevelsInfo.packs at the start of CreateScene.
        /// Its tutorial paths, tipWatched flag, level file and maxMovesForGem drive much of the
        /// layout and the text shown.
        /// </summary>
        LevelsInfo.LevelInfo activeLevel;
        /// <summary>
        /// Top-bar counter showing "moves/max", with a shadow copy drawn 3 units lower in dark
        /// grey. SetMovesCount keeps both in step, and both stay transparent until the level's tip
        /// has been watched.
        /// </summary>
        AlphaTextBlock movesCountTextBlock;
        AlphaTextBlock movesCountTextBlockShadow;
        /// <summary>
        /// Final move count on the end panel, again paired with a shadow copy 3 units lower.
        /// ShowEndMenu fills both when the level is completed.
        /// </summary>
        AlphaTextBlock endTotalStepsTextBlock;
        AlphaTextBlock endTotalStepsTextBlockShadow;

        /// <summary>
        /// Shared dimming layer at draw order -10, between the -11 dialogs and the board. The pause
        /// and end panels are registered on its OverlayBehavior, so some dialogs are opened through
        /// the overlay rather than directly.
        /// </summary>
        Entity overlay;

        Entity endRightGem;
        Entity endLeftGem;
        Entity endMiddleGem;
        /// <summary>
        /// Root of the top bar. The tip button, move counter, pause button and quick-restart button
        /// are its children, so DisableBackground takes them all out by deactivating this one
        /// entity.
        /// </summary>
        Entity topPanel;
        /// <summary>
        /// Filled by ScenesHelpers.BuildLevel through out parameters. The zoom and link buttons
        /// come back without actions, and CreateScene assigns those afterwards.
        /// </summary>
        Entity levelPanel;
        Entity activeItemsSubpanel;
        Entity zoomButton;
        Entity linkButton;
        /// <summary>
        /// Entity carrying LevelLogic plus keyboard and touch input. The store panel's buttons read
        /// its LevelCompeted flag to decide whether closing returns to the end panel or to play.
        /// </summary>
        Entity levelLogic;

        Entity outOfEnergyPanel;
        Entity storePanel;


        Entity watchVideoButton;
        Entity pauseMenuPanel;
        Entity endMenuPanel;
        Entity tutorialScreen;
        Entity spriteSheettutorial;
        Entity tipButton;
        Entity tipMenu;
        /// <summary>
        /// Runs after CreateScene, so activeLevel, overlay and tutorialScreen are already in place
        /// when the timer below fires.
        /// </summary>
        protected override async void Start()
        {

            base.Start();

            // The tutorial check is deferred by 300 ms. Because it runs inside the timer callback,
            // an early return there only skips the tutorial. The ad logic further down runs at
            // once and does not wait for the timer.
            WaveServices.TimerFactory.CreateTimer(TimeSpan.FromMilliseconds(300), () =>
            {
                // The zoom and connections tutorials appear only once. The first visit sets the
                // saved flag and persists it, and later visits return before anything is shown.
                // Any other tutorial image reaches the show step on every visit.
                if (activeLevel.screenTutorial == "Content/Assets/UI/Tutorials/Zoom.png")
                {
                    if (!((Game)Game.Current).GameState.Statistics.ZoomTutorialSeen)
                    {
                        ((Game)Game.Current).GameState.Statistics.ZoomTutorialSeen = true;
                        // Saving runs on a background task. The flag is already set in memory, so
                        // another level in the same session skips this tutorial even before the
                        // save finishes.
                        WaveBackgroundTask.Run(() => { ((Game)Game.Current).GameState.SaveStatistics(); });
                    }
                    else
                    {
                        return;
                    }
                }

                if (activeLevel.screenTutorial == "Content/Assets/UI/Tutorials/Connections.png")
                {
                    if (!((Game)Game.Current).GameState.Statistics.ConnectionTutorialSeen)
                    {
                        ((Game)Game.Current).GameState.Statistics.ConnectionTutorialSeen = true;
                        WaveBackgroundTask.Run(() => { ((Game)Game.Current).GameState.SaveStatistics(); });
                    }
                    else
                    {
                        return;
                    }
                }
                // Same sequence as the other dialogs. The board is switched off, the overlay's
                // Show runs with 0.85, and only its callback opens the tutorial panel and switches
                // the optional sprite sheet from its "Idle" clip to "Active".
                if (activeLevel.screenTutorial != null)
                {
                    DisableBackground();
                    overlay.FindComponent<OverlayBehavior>().Show(() =>
                    {
                        tutorialScreen.FindComponent<DialogPanelBehavior>().ShowPanel(null);
                        if (activeLevel.spriteSheetTutorial != null)
                        {
                            spriteSheettutorial.FindComponent<Animation2D>().CurrentAnimation = "Active";
                        }
                    }, 0.85f);
                }

            }, false, null);
            // Premium owners see no ads here. For everyone else, the restart counter, which every
            // restart button increments, selects at most one ad per level start.
            if (!((Game)Game.Current).IAP.IsPurchased("premium"))
            {
                // The first test uses integer division, so any value from 15 to 29 gives 1 and
                // serves "rewardAd"; its callback resets the counter to 1. The next two tests
                // divide as doubles, so they match only exactly 5 or exactly 10 and serve
                // "regularAd". For example, 7 serves nothing, 10 serves a regular ad and 22 a
                // reward ad.
                if (((Game)Game.Current).GameState.Statistics.LevelRestarted / 15 == 1)
                {
                    ((Game)Game.Current).VideoAds.ServeAd("rewardAd", null, null, () =>
                    {
                        ((Game)Game.Current).GameState.Statistics.LevelRestarted = 1;
                    });

                }
                else if (((Game)Game.Current).GameState.Statistics.LevelRestarted / 5d == 1d)
                {
                    ((Game)Game.Current).VideoAds.ServeAd("regularAd", null, null, () =>
                    {


                    });
                }
                else if (((Game)Game.Current).GameState.Statistics.LevelRestarted / 10d == 1d)
                {
                    ((Game)Game.Current).VideoAds.ServeAd("regularAd", null, null, () =>
                    {


                    });
                }
            }











        }
        /// <summary>
        /// Builds every entity up front, with the dialogs created hidden and the end panel's
        /// buttons inactive. Button actions capture this and read fields such as overlay and
        /// levelLogic only when tapped. That is why an action can refer to an entity that is
        /// assigned further down this method.
        /// </summary>
        protected override void CreateScene()
        {

            // Must come first, since almost everything below reads activeLevel. The camera is
            // added next so that later sprites have a view.
            this.activeLevel = LevelsInfo.packs[ActiveLevelPackIndex].levels[activeLevelId];



            Entity camera = ScenesHelpers.CreateCamera();
            this.EntityManager.Add(camera);
            // The tutorial panel exists only when the level has a tutorial image. Start tests the
            // same field before touching tutorialScreen, so the field stays null otherwise.
            if (activeLevel.screenTutorial != null)
            {
                this.tutorialScreen = new Entity("TutorialScreen")
                      .AddComponent(new Transform2D()
                      {
                          Origin = new Vector2(0.5f),
                          DrawOrder = -11
                      })
                      .AddComponent(new Sprite(activeLevel.screenTutorial)
                      )

                      .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                      .AddComponent(new DialogPanelBehavior());
                // The optional animated sprite sheet is nested inside the tutorial panel, so it
                // shows and hides with it. It starts on "Idle" and is switched to "Active" when
                // the panel opens.
                if (activeLevel.spriteSheetTutorial != null)
                {
                    this.spriteSheettutorial = ScenesHelpers
                     .AppendInterfaceInput(new Entity("MenuButton"))
                     .AddComponent(new Transform2D()
                     {
                         Origin = new Vector2(0.5f, 0.5f),
                         LocalPosition = new Vector2(12, 240),
                         DrawOrder = -11,
                         LocalScale = new Vector2(1.4f)
                     })
                     .AddComponent(new SpriteAtlas(activeLevel.spriteSheetTutorial))
                     .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                     .AddComponent(new Animation2D()
                     {
                         CurrentAnimation = "Idle",
                         PlayAutomatically = true
                     });
                    this.tutorialScreen.AddChild(spriteSheettutorial);
                }


                // Close button at the tutorial panel's top right. AddComponent returns the entity
                // it was called on, so tutorialButton and buttonTutorial are the same object;
                // every button below follows this pattern.
                Entity buttonTutorial = ScenesHelpers
     .AppendInterfaceInput(new Entity())
     .AddComponent(new Transform2D()
     {
         LocalPosition = new Vector2(320, -430),
         DrawOrder = -1
     })
     .AddComponent(new SpriteAtlas("Content/Assets/UI/StoreScreen/Buttons.spritesheet"))
     .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
     .AddComponent(new Animation2D());
                Entity tutorialButton = buttonTutorial.AddComponent(new ButtonBehavior
                {

                    AnimationIdle = "CloseButton",
                    AnimationActive = "CloseButtonPressed",
                    Action = () =>
                    {
                        // Turns the board back on first, then runs the panel's hide animation. The
                        // overlay fades only in the hide callback, so it stays dark until the
                        // panel has gone.
                        EnableBackground();

                        tutorialScreen.FindComponent<DialogPanelBehavior>().HidePanel(() =>
                        {
                            overlay.FindComponent<OverlayBehavior>().Hide(null);
                        });

                    }
                });
                this.tutorialScreen.AddChild(tutorialButton);

                this.EntityManager.Add(tutorialScreen);


            }


            // Full-screen backdrop at draw order 3, the highest in the scene. It is not touched by
            // DisableBackground, so it stays active under every dialog.
            Entity background = new Entity("Background")
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0.5f, 0.5f),
                    DrawOrder = 3
                })
                .AddComponent(new Sprite("Content/Assets/UI/BackgroundNew.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new BackgroundBehavior());

            this.EntityManager.Add(background);




            // Top bar anchored at its top centre (origin 0.5, 0); its children are positioned
            // relative to that point.
            this.topPanel = new Entity("TopPanel")
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0.5f, 0.0f),
                    DrawOrder = -5
                })
                .AddComponent(new Sprite("Content/Assets/UI/MainTopMenu2.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new TopPanelBehavior());

            this.EntityManager.Add(topPanel);

            // The tip button and the move counter are shown one at a time through opacity. The
            // button is opaque while tipWatched is false, and the counter is opaque only once it
            // is true. Unlocking the tip flips all three transforms together.
            this.tipButton = ScenesHelpers
                .AppendInterfaceInput(new Entity("Tip"))
                .AddComponent(new Transform2D()
                {
                    Opacity = activeLevel.tipWatched ? 0 : 1,
                    Origin = new Vector2(0.5f, 0.0f),
                    Y = 210,
                    DrawOrder = -1
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/TipSS.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                .AddComponent(new Animation2D())
                .AddComponent(new ButtonBehavior
                {
                    AnimationActive = "Active",
                    AnimationIdle = "Idle",
                    Action = () =>
                    {
                        // tipUsed is per scene instance and tipWatched outlives it, so neither
                        // this scene nor a restart opens the tip menu again. Fully transparent
                        // buttons still receive taps, so this check is what keeps the menu closed.
                        if (!tipUsed && !activeLevel.tipWatched)
                        {
                            DisableBackground();
                            overlay.FindComponent<OverlayBehavior>().Show(() =>
                            {
                                // The tip dialog reuses PauseMenuPanelBehavior for its show and
                                // hide animation. It opens only in the overlay's callback, after
                                // the board has been switched off.
                                tipMenu.FindComponent<PauseMenuPanelBehavior>().ShowPanel();
                            }, 0.85f);
                        }


                    }
                });



            this.topPanel.AddChild(tipButton);


            // Tip dialog at -11 like the other panels. It is added to the scene directly rather
            // than to the top bar, so DisableBackground leaves it active while it is open.
            this.tipMenu = new Entity("TipMenu")
                .AddComponent(new Transform2D()
                {
                    Opacity = 1,
                    DrawOrder = -11,
                    Origin = new Vector2(0.5f, 0.5f),
                })
                .AddComponent(new Sprite("Content/Assets/UI/tipMainMenu.png"))

                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new AnimationUI())
                .AddComponent(new PauseMenuPanelBehavior());

            // Close button on the tip dialog. It uses the store screen's button sheet and sits at
            // (220, -400) from the dialog's centre.
            Entity tipButtonBack = ScenesHelpers
                .AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D()
                {
                    LocalPosition = new Vector2(220, -400),
                    DrawOrder = -1
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/StoreScreen/Buttons.spritesheet"))

                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                .AddComponent(new Animation2D());
            // Closing without unlocking mirrors the tutorial close: the board comes back on, the
            // panel hides, and then the overlay fades. tipUsed and tipWatched stay unchanged, so
            // the tip can be opened again.
            Entity tipButtonExit = tipButtonBack.AddComponent(new ButtonBehavior
            {
                AnimationIdle = "CloseButton",
                AnimationActive = "CloseButtonPressed",
                Action = () =>
                {
                    EnableBackground();
                    tipMenu.FindComponent<PauseMenuPanelBehavior>().HidePanel(() =>
                    {
                        overlay.FindComponent<OverlayBehavior>().Hide(null);
                    });
                }
            }); ;
            tipMenu.AddChild(tipButtonExit);


            // Unlock button 230 units below the dialog's centre, drawn from the out-of-energy
            // screen's button sheet with its watch-video clips.
            Entity tipWatchAd = ScenesHelpers
        .AppendInterfaceInput(new Entity())
        .AddComponent(new Transform2D()
        {
            Origin = new Vector2(0.5f, 0.5f),
            Y = 230,
            DrawOrder = -1

        })
        .AddComponent(new SpriteAtlas("Content/Assets/UI/OutOfEnergyScreen/Buttons.spritesheet"))

        .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

        .AddComponent(new Animation2D());
            Entity tipAdButton = tipWatchAd.AddComponent(new ButtonBehavior()
            {
                AnimationIdle = "WatchVideoButton",
                AnimationActive = "WatchVideoButtonPressed",
                Action = () =>
                {
                    // Players without premium unlock the tip by watching "rewardAd", and the
                    // unlock steps sit in the last callback handed to ServeAd. Premium owners run
                    // the same steps at once in the else branch.
                    if (!((Game)Game.Current).IAP.IsPurchased("premium"))
                    {
                        ((Game)Game.Current).VideoAds.ServeAd("rewardAd", null, null, () =>
                        {
                            // Marks the level entry itself, not just this scene. Restarts and
                            // later visits therefore build the counter visible and the tip button
                            // transparent from the start.
                            activeLevel.tipWatched = true;
                            this.movesCountTextBlock.Entity.FindComponent<Transform2D>().Opacity = 1;
                            this.movesCountTextBlockShadow.Entity.FindComponent<Transform2D>().Opacity = 1;
                            this.tipButton.FindComponent<Transform2D>().Opacity = 0;
                            tipUsed = true;
                            // Both branches pause the music as part of the unlock, then close the
                            // dialog exactly as the exit button does: board on, panel hides, then
                            // the overlay fades.
                            MusicHelpers.PauseMusic();
                            EnableBackground();
                            tipMenu.FindComponent<PauseMenuPanelBehavior>().HidePanel(() =>
                            {
                                overlay.FindComponent<OverlayBehavior>().Hide(null);
                            });

                        });
                    }
                    else
                    {
                        // Premium path: the same six steps as the ad callback, run without serving
                        // an ad.
                        activeLevel.tipWatched = true;
                        this.movesCountTextBlock.Entity.FindComponent<Transform2D>().Opacity = 1;
                        this.movesCountTextBlockShadow.Entity.FindComponent<Transform2D>().Opacity = 1;
                        this.tipButton.FindComponent<Transform2D>().Opacity = 0;
                        tipUsed = true;
                        MusicHelpers.PauseMusic();
                        EnableBackground();
                        tipMenu.FindComponent<PauseMenuPanelBehavior>().HidePanel(() =>
                        {
                            overlay.FindComponent<OverlayBehavior>().Hide(null);
                        });

                    }


                }
            });
            tipMenu.AddChild(tipAdButton);
            EntityManager.Add(tipMenu);


            // The text starts as "0/0" and is overwritten when SetMovesCount(0) runs further down
            // this method. By then activeLevel supplies the real maximum.
            this.movesCountTextBlock = new AlphaTextBlock("TotalScoreTextBlock")
            {
                Text = "0/0",
                FontPath = "Content/Assets/Fonts/NumbersClean_24.otf",
                Margin = new Thickness(0, 0, 0, 0),
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                DrawOrder = -2
            };
            // Shadow copy of the counter, with a dark grey foreground and draw order -1 against
            // the main text's -2. Both texts are moved into place through their Transform2D below.
            this.movesCountTextBlockShadow = new AlphaTextBlock("TotalScoreTextBlockShadow")
            {
                Text = "0/0",
                FontPath = "Content/Assets/Fonts/NumbersClean_24.otf",
                Margin = new Thickness(0, 0, 0, 0),
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Foreground = Color.FromHsl(0, 0, 0.2f, 1),
                LineSpacing=0.3f,
                DrawOrder = -1
                
            };

            // Both texts hang from their top centre, at y 220 and 223 inside the top bar. Their
            // opacity follows tipWatched, matching the tip button's opposite setting.
            this.movesCountTextBlock.Entity.FindComponent<Transform2D>().LocalPosition = new Vector2(0, 220);
            this.movesCountTextBlock.Entity.FindComponent<Transform2D>().Origin = new Vector2(0.5f, 0);
            this.movesCountTextBlock.Entity.FindComponent<Transform2D>().Opacity = activeLevel.tipWatched ? 1 : 0;

            this.movesCountTextBlockShadow.Entity.FindComponent<Transform2D>().LocalPosition = new Vector2(0, 223);
            this.movesCountTextBlockShadow.Entity.FindComponent<Transform2D>().Origin = new Vector2(0.5f, 0);
            this.movesCountTextBlockShadow.Entity.FindComponent<Transform2D>().Opacity = activeLevel.tipWatched ? 1 : 0;


            this.topPanel.AddChild(this.movesCountTextBlock.Entity);
            this.topPanel.AddChild(this.movesCountTextBlockShadow.Entity);

            // Pause button at the top bar's left. Origin (1, 0) anchors its top-right corner at x
            // -350 from the bar's centre.
            Entity menuButton = ScenesHelpers.AppendInterfaceInput(new Entity("MenuButton"))
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(1, 0),
                    LocalPosition = new Vector2(-350, 50),
                    DrawOrder = -1
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/MenuButton.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                .AddComponent(new Animation2D());
            Entity menuButtonPaused = menuButton.AddComponent(new ButtonBehavior
            {
                 AnimationActive = "Active",
                AnimationIdle = "Idle",
                Action = () =>
                {
                    // Opens the pause panel through the overlay's Show callback. ShowPauseMenu
                    // offers a second route that calls the overlay's own pause method instead.
                    DisableBackground();
                    overlay.FindComponent<OverlayBehavior>().Show(() =>
                    {
                        pauseMenuPanel.FindComponent<PauseMenuPanelBehavior>().ShowPanel();
                    }, 0.85f);
                }
            });
            this.topPanel.AddChild(menuButtonPaused);

            // Quick restart in the top bar, scaled to 0.8 and reusing the end-menu button sheet's
            // restart clips.
            Entity restartButton = ScenesHelpers
                .AppendInterfaceInput(new Entity("RestartButtonPause")).AddComponent(new Transform2D()
                {
                    LocalPosition = new Vector2(340, 35),
                    Origin = new Vector2(0f, 0),
                    DrawOrder = -1,
                    LocalScale = new Vector2(0.8f)
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/EndMenuButtons.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                .AddComponent(new Animation2D());
            Entity restartButtonBehavior = restartButton.AddComponent(new ButtonBehavior
            {
                AnimationActive = "RestartActive",
                AnimationIdle = "RestartIdle",
                Action = () =>
                {
                    ((Game)Game.Current).GameState.Statistics.LevelRestarted++;
                    // Bumps the restart counter that Start reads to pick ads, then loads a fresh
                    // LevelLoadingScene for the same pack and level. Only state kept on the level
                    // entry or in game statistics carries over to the new scene.
                    ScenesHelpers.SwitchScene(new LevelLoadingScene() { ActiveLevelId = activeLevelId, ActiveLevelPackIndex = ActiveLevelPackIndex }, 1000, true);
                }
            });
            this.topPanel.AddChild(restartButtonBehavior);


            // Needs both counter texts and activeLevel to be set. With maxMovesForGem at 12, both
            // texts become "0/12".
            this.SetMovesCount(0);
            // The overlay starts fully transparent, and its behavior fades it in and out around
            // dialogs.
            this.overlay = new Entity("Overlay")
             .AddComponent(new Transform2D() { Opacity = 0, DrawOrder = -10 })
             .AddComponent(new Sprite("Content/Assets/UI/Overlay.png"))
             .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
             .AddComponent(new AnimationUI())
             .AddComponent(new OverlayBehavior());
            this.EntityManager.Add(this.overlay);

            // End-of-level panel. Its behavior later gets references to the three gem entities,
            // the water sprite and the three navigation buttons built below.
            this.endMenuPanel = new Entity("EndMenuPanel")
                .AddComponent(new Transform2D()
                {
                    Opacity = 1,
                    LocalY = 0,
                    DrawOrder = -11


                    ,
                    Origin = new Vector2(0.5f, 0.5f)
                })
                .AddComponent(new Sprite("Content/Assets/UI/EndMenu/endScreen.png"))

                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))

                .AddComponent(new AnimationUI())

                .AddComponent(new EndMenuPanelBehavior());

            this.EntityManager.Add(this.endMenuPanel);
            // Registers the end panel on the overlay. ShowEndMenu goes through
            // OverlayBehavior.ShowEndMenu rather than calling the panel itself.
            this.overlay.FindComponent<OverlayBehavior>().endMenuPanel = endMenuPanel;

            // Two static decoration sprites layered on the end panel, at draw orders -13 and -11,
            // around the gems and water.
            Entity endScreenAnimationPart1 = new Entity("endScreenAnimationPart1").AddComponent(new Transform2D()
            {
                LocalY = -55,
                DrawOrder = -13,
                Origin = new Vector2(0.5f, 0.5f)
            })
                .AddComponent(new Sprite("Content/Assets/UI/EndMenu/endScreenAnimationPart1.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

            Entity endScreenAnimationPart2 = new Entity("endScreenAnimationPart2").AddComponent(new Transform2D()
            {
                LocalY = -42,
                DrawOrder = -11
                ,
                Origin = new Vector2(0.5f, 0.5f)
            })
                .AddComponent(new Sprite("Content/Assets/UI/EndMenu/endScreenAnimationPart2.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));



            this.endMenuPanel.AddChild(endScreenAnimationPart1);
            this.endMenuPanel.AddChild(endScreenAnimationPart2);

            // Each end-screen gem is a template sprite tinted with the pack colour, plus an
            // untinted gem sprite as a child with the same origin, so both pivot alike. Every
            // template starts at scale 0.
            Entity endScreenMiddleGem = new Entity("EndMenuMiddleGem")
              .AddComponent(new Transform2D()
              {
                  LocalY = -33,
                  LocalX = -19,
                  DrawOrder = -16,
                  Origin = new Vector2(0.4105263f, 0.5f)
                  ,
                  LocalScale = new Vector2(0f)
              });

            Entity middle = endScreenMiddleGem.AddComponent(new Sprite("Content/Assets/UI/EndMenu/fullTemplate.png") { TintColor = getPackColor() })
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
              .AddComponent(new EndGemBehavior());
            // innerMiddle is later asked for its EndGemBehavior, so this value must be an entity
            // that carries that behavior. The template entity built just above does.
            Entity innerMiddle = middle.AddChild(new Entity()
              .AddComponent(new Transform2D()
              {

                  Origin = new Vector2(0.4105263f, 0.5f),
                  DrawOrder = -1
              })
               .AddComponent(new Sprite("Content/Assets/UI/EndMenu/fullGem.png"))
               .AddComponent(new SpriteRenderer(DefaultLayers.Alpha)));

            this.endMenuPanel.AddChild(innerMiddle);

            Entity endScreenLeftGem = new Entity("EndMenuLeftGemPart")
                .AddComponent(new Transform2D()
                {
                    LocalY = -33,
                    LocalX = -14,
                    DrawOrder = -14,
                    Origin = new Vector2(0.8210526f, 0.5f),
                    LocalScale = new Vector2(0f)
                });

            // The left and right parts follow the middle gem's pattern, each with its own origin,
            // at draw order -14 against the middle's -16.
            Entity left = endScreenLeftGem.AddComponent(new Sprite("Content/Assets/UI/EndMenu/leftPartTemplate.png") { TintColor = getPackColor() })
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
              .AddComponent(new EndGemBehavior());

            Entity innerLeft = left.AddChild(new Entity()
              .AddComponent(new Transform2D()
              {

                  Origin = new Vector2(0.8210526f, 0.5f),
                  DrawOrder = -1
              })
               .AddComponent(new Sprite("Content/Assets/UI/EndMenu/leftGemPart.png"))
               .AddComponent(new SpriteRenderer(DefaultLayers.Alpha)));

            this.endMenuPanel.AddChild(innerLeft);

            Entity endScreenRightGem = new Entity("EndMenuRightGemPart")
                .AddComponent(new Transform2D()
                {
                    LocalY = -33,
                    LocalX = -14,
                    DrawOrder = -14,
                    Origin = new Vector2(0f, 0.5f),
                    LocalScale = new Vector2(0f)
                });

            Entity right = endScreenRightGem.AddComponent(new Sprite("Content/Assets/UI/EndMenu/rightPartTemplate.png") { TintColor = getPackColor() })

             .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))

              .AddComponent(new EndGemBehavior());

            Entity innerRight = right.AddChild(new Entity()
              .AddComponent(new Transform2D()


              {

                  Origin = new Vector2(0f, 0.5f),
                  DrawOrder = -1
              })



              .AddComponent(new Sprite("Content/Assets/UI/EndMenu/rightGemPart.png"))
              .AddComponent(new SpriteRenderer(DefaultLayers.Alpha)));

            this.endMenuPanel.AddChild(innerRight);


            Entity waterAnimation = new Entity("waterAnimation")
                .AddComponent(new Transform2D()
                {
                    LocalY = -42,
                    DrawOrder = -12
                    ,
                    Origin = new Vector2(0.5f, 0.5f)
                });

            // Water sprite tinted with the pack colour and animated by WaterAnimationBehavior. The
            // end panel behavior gets it as water.
            Entity water = waterAnimation.AddComponent(new Sprite("Content/Assets/UI/EndMenu/waterAnimationWhite.png") { TintColor = getPackColor() })
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new WaterAnimationBehavior());
            this.endMenuPanel.AddChild(water);

            // Pack-coloured particle system at (-11, -40) inside the end panel. It emits nothing
            // on its own and is handed to the middle gem's EndGemBehavior.
            Entity particles = CreateParticles("", -11, -40);
            this.endMenuPanel.AddChild(particles);



            innerMiddle.FindComponent<EndGemBehavior>().particles = particles;
            // The end panel behavior receives the gems and water here. It drives their animations,
            // which start from the scale 0 set above.
            endMenuPanel.FindComponent<EndMenuPanelBehavior>().gemLeft = innerLeft;
            endMenuPanel.FindComponent<EndMenuPanelBehavior>().gemMiddle = innerMiddle;
            endMenuPanel.FindComponent<EndMenuPanelBehavior>().gemRight = innerRight;
            endMenuPanel.FindComponent<EndMenuPanelBehavior>().water = water;


            // A 500-wide box placed at x -250 keeps the centred score text centred on the panel.
            // The shadow copy below sits 3 units lower.
            this.endTotalStepsTextBlock = new AlphaTextBlock()
            {
                FontPath = "Content/Assets/Fonts/NumbersTotalScoreEnd.ttf",
                TextAlignment = TextAlignment.Center,
                DrawOrder = -2,
                Width = 500
            };
            this.endTotalStepsTextBlock.Entity.FindComponent<Transform2D>().LocalPosition = new Vector2(-250, 120);
            this.endMenuPanel.AddChild(this.endTotalStepsTextBlock.Entity);


            this.endTotalStepsTextBlockShadow = new AlphaTextBlock()
            {
                FontPath = "Content/Assets/Fonts/NumbersTotalScoreEnd.ttf",
                TextAlignment = TextAlignment.Center,
                Foreground = Color.FromHsl(0, 0, 0.2f, 1),
                DrawOrder = -1,
                Width = 500
            };
            this.endTotalStepsTextBlockShadow.Entity.FindComponent<Transform2D>().LocalPosition = new Vector2(-250, 123);
            this.endMenuPanel.AddChild(this.endTotalStepsTextBlockShadow.Entity);



            // The end panel's buttons are created inactive. EndMenuPanelBehavior receives them as
            // MenuButton, RestartButton and NextButton after all three are built.
            Entity endMenuButtonHome = ScenesHelpers
                .AppendInterfaceInput(new Entity() { IsActive = false });

            Entity endMenuButtonHomeComponent = endMenuButtonHome.AddComponent(new Transform2D()
            {
                LocalPosition = new Vector2(-200, 350),
                DrawOrder = -1,
                Origin = new Vector2(0.5f, 0.5f)
            })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/EndMenuButtons.spritesheet"))

                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                .AddComponent(new Animation2D());
            Entity goToMenu = endMenuButtonHomeComponent.AddComponent(new ButtonBehavior()
            {
                AnimationActive = "MenuActive",
                AnimationIdle = "MenuIdle",
                Action = () =>
                {
                    ((Game)Game.Current).BannerAds.HideBanner();
                    // Hides the banner that ShowEndMenu put up for non-premium players, and flags
                    // the panel as navigated away before switching to level selection.
                    endMenuPanel.FindComponent<EndMenuPanelBehavior>().IsNavigatedFrom = true;
                    ScenesHelpers.SwitchScene(((Game)Game.Current).scenes["LevelSelectionScene"], 1000, true);
                }
            }); ;
            this.endMenuPanel.AddChild(goToMenu);

            Entity endMenuButtonReplay = ScenesHelpers
                .AppendInterfaceInput(new Entity() { IsActive = false });

            Entity endMenuButtonReplayComponent = endMenuButtonReplay.AddComponent(new Transform2D()
            {
                LocalPosition = new Vector2(0, 380),
                DrawOrder = -1,
                Origin = new Vector2(0.5f, 0.5f)
            })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/EndMenuButtons.spritesheet"))

                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                .AddComponent(new Animation2D());
            Entity restartLevel = endMenuButtonReplayComponent.AddComponent(new ButtonBehavior
            {
                AnimationActive = "RestartActive",
                AnimationIdle = "RestartIdle",
                Action = () =>
                {
                    ((Game)Game.Current).GameState.Statistics.LevelRestarted++;
                    ((Game)Game.Current).BannerAds.HideBanner();
                    // Same restart as the top bar, but it also hides the end-screen banner and
                    // flags the panel before leaving.
                    endMenuPanel.FindComponent<EndMenuPanelBehavior>().IsNavigatedFrom = true;
                    ScenesHelpers.SwitchScene(new LevelLoadingScene() { ActiveLevelId = activeLevelId, ActiveLevelPackIndex = ActiveLevelPackIndex }, 1000, true);
                }
            });
            this.endMenuPanel.AddChild(restartLevel);


            // Enabled only while activeLevelId is less than Length - 2; with 20 levels, that means
            // ids 0 to 17. The action still handles id Length - 2 by returning to level selection.
            Entity endMenuButtonNext = ScenesHelpers
                .AppendInterfaceInput(new Entity() { IsActive = false, Enabled = activeLevelId < LevelsInfo.packs[ActiveLevelPackIndex].levels.Length - 2 ? true : false });

            Entity endMenuButtonNextComponent = endMenuButtonNext.AddComponent(new Transform2D()
            {
                LocalPosition = new Vector2(200, 350),
                DrawOrder = -1,
                Origin = new Vector2(0.5f, 0.5f)
            })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/EndMenuButtons.spritesheet"))

                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                .AddComponent(new Animation2D());

            Entity goToNextLevel = endMenuButtonNextComponent.AddComponent(new ButtonBehavior
            {
                AnimationActive = "NextActive",
                AnimationIdle = "NextIdle",
                Action = () =>
                {

                    // With 20 levels, id 18 takes this branch and leaves for level selection
                    // without hiding the banner.
                    if (activeLevelId == LevelsInfo.packs[ActiveLevelPackIndex].levels.Length - 2)
                    {
                        endMenuPanel.FindComponent<EndMenuPanelBehavior>().IsNavigatedFrom = true;
                        ScenesHelpers.SwitchScene(((Game)Game.Current).scenes["LevelSelectionScene"], 1000, true);
                        return;
                    }
                    ((Game)Game.Current).BannerAds.HideBanner();
                    endMenuPanel.FindComponent<EndMenuPanelBehavior>().IsNavigatedFrom = true;
                    // Keeps the index inside the array. With 20 levels, id 5 gives 6, while id 19
                    // would reload 19.
                    int nextLevel = LevelsInfo.packs[ActiveLevelPackIndex].levels.Length > activeLevelId + 1 ? activeLevelId + 1 : activeLevelId;
                    ScenesHelpers.SwitchScene(new LevelLoadingScene() { ActiveLevelId = nextLevel, ActiveLevelPackIndex = ActiveLevelPackIndex }, 1000, true);
                }
            });


            this.endMenuPanel.AddChild(goToNextLevel);
            endMenuPanel.FindComponent<EndMenuPanelBehavior>().NextButton = goToNextLevel;
            endMenuPanel.FindComponent<EndMenuPanelBehavior>().MenuButton = goToMenu;
            endMenuPanel.FindComponent<EndMenuPanelBehavior>().RestartButton = restartLevel;
            // Pause panel with Resume, Restart and Menu stacked around its centre. It is
            // registered on the overlay so that ShowPauseMenu and HidePauseMenu can drive it.
            this.pauseMenuPanel = new Entity("PauseMenuPanel")
               .AddComponent(new Transform2D()
               {
                   Opacity = 1,
                   LocalY = 0,
                   DrawOrder = -11
                   ,
                   Origin = new Vector2(0.5f, 0.5f)

               })
               .AddComponent(new Sprite("Content/Assets/UI/PauseMenuPanel.png"))

               .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))

               .AddComponent(new AnimationUI())

               .AddComponent(new PauseMenuPanelBehavior());

            this.EntityManager.Add(this.pauseMenuPanel);
            this.overlay.FindComponent<OverlayBehavior>().pauseMenuPanel = pauseMenuPanel;


            Entity resumeButton = ScenesHelpers
                .AppendInterfaceInput(new Entity("ResumeButton"))
                .AddComponent(new Transform2D()
                {
                    LocalY = 30,
                    Origin = new Vector2(0.5f, 1),
                    DrawOrder = -1,
                    LocalScale = new Vector2(1f)
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/PauseMenuButtons.spritesheet"))

                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                .AddComponent(new Animation2D());
            Entity resumeButtonComponent = resumeButton.AddComponent(new ButtonBehavior
            {
                AnimationActive = "ResumeActive",
                AnimationIdle = "ResumeIdle",
                Action = () =>
                {
                    // Resume turns the board on, hides the panel, and fades the overlay in the
                    // panel's callback.
                    EnableBackground();
                    pauseMenuPanel.FindComponent<PauseMenuPanelBehavior>().HidePanel(() =>
                    {
                        overlay.FindComponent<OverlayBehavior>().Hide(null);
                    });
                }
            }); ;

            Entity restartLevelButton = ScenesHelpers
                 .AppendInterfaceInput(new Entity("RestartButton"))
                .AddComponent(new Transform2D()
                {
                    LocalY = 65,
                    Origin = new Vector2(0.5f, 0f),
                    DrawOrder = -1,
                    LocalScale = new Vector2(1f)

                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/PauseMenuButtons.spritesheet"))

                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                .AddComponent(new Animation2D());
            Entity restatLevelButtonComponent = restartLevelButton.AddComponent(new ButtonBehavior
            {
                AnimationActive = "RestartActive",
                AnimationIdle = "RestartIdle",
                Action = () =>
                {
                    ((Game)Game.Current).GameState.Statistics.LevelRestarted++;
                    // Counts the restart for the ad logic in Start, then reloads the same level
                    // through LevelLoadingScene.
                    ScenesHelpers.SwitchScene(new LevelLoadingScene() { ActiveLevelId = activeLevelId, ActiveLevelPackIndex = ActiveLevelPackIndex }, 1000, true);
                }
            }); ;

            Entity backToMenuButton = ScenesHelpers
                 .AppendInterfaceInput(new Entity("BackToMenuButton"))
                .AddComponent(new Transform2D()
                {
                    LocalY = 260,
                    Origin = new Vector2(0.5f, 0f),
                    DrawOrder = -1,
                    LocalScale = new Vector2(1f)
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/PauseMenuButtons.spritesheet"))

                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                .AddComponent(new Animation2D());
            // Going to the menu from pause switches directly, without hiding a banner or flagging
            // the end panel.
            Entity backToMenuButtonComponent = backToMenuButton.AddComponent(new ButtonBehavior
            {
                AnimationActive = "MenuActive",
                AnimationIdle = "MenuIdle",
                Action = () => ScenesHelpers.SwitchScene(((Game)Game.Current).scenes["LevelSelectionScene"], 1000, true)
            });
            this.pauseMenuPanel.AddChild(resumeButtonComponent);
            this.pauseMenuPanel.AddChild(restatLevelButtonComponent);
            this.pauseMenuPanel.AddChild(backToMenuButtonComponent);

            // Store panel whose two buttons decide how to close from LevelLogic's LevelCompeted
            // flag.
            this.storePanel = new Entity()
               .AddComponent(new Transform2D()
               {
                   Origin = new Vector2(0.5f, 0.5f),
                   DrawOrder = -11
               })
               .AddComponent(new Sprite("Content/Assets/UI/StoreScreen/StoreScreenPanel.png"))
               .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
               .AddComponent(new StorePanelBehavior());

            this.EntityManager.Add(this.storePanel);


            Entity buttonClose = ScenesHelpers
                 .AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D()
                {
                    LocalPosition = new Vector2(230, -480),
                    DrawOrder = -1
                ,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/StoreScreen/Buttons.spritesheet"))

                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                .AddComponent(new Animation2D());
            Entity buttonCloseBehavior = buttonClose.AddComponent(new ButtonBehavior
            {
                AnimationIdle = "CloseButton",
                AnimationActive = "CloseButtonPressed",
                Action = () =>
                {
                    // After a win, the store hides and the end panel is re-shown, while the board
                    // stays off. During play, the board is re-enabled and the overlay fades after
                    // the panel hides.
                    if (levelLogic.FindComponent<LevelLogic>().LevelCompeted)
                    {
                        this.storePanel.FindComponent<StorePanelBehavior>().HidePanel(() =>
                        {
                            this.endMenuPanel.FindComponent<EndMenuPanelBehavior>().ReShowPanel();
                        });
                    }
                    else
                    {
                        EnableBackground();
                        this.storePanel.FindComponent<StorePanelBehavior>().HidePanel(() =>
                        {
                            overlay.FindComponent<OverlayBehavior>().Hide(null);
                        });
                    }
                }
            });

            this.storePanel.AddChild(buttonCloseBehavior);

            Entity buttonBuyFull = ScenesHelpers
                 .AppendInterfaceInput(new Entity())
        .AddComponent(new Transform2D()
        {
            Origin = new Vector2(0.5f, 0),
            LocalPosition = new Vector2(0, 300),
            DrawOrder = -1,

        })
        .AddComponent(new SpriteAtlas("Content/Assets/UI/StoreScreen/Buttons.spritesheet"))

        .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

        .AddComponent(new Animation2D());
            Entity buttonBuyFullBehavior = buttonBuyFull.AddComponent(new ButtonBehavior
            {
                AnimationIdle = "BuyButton",
                AnimationActive = "BuyButtonPressed",
                Action = () =>
            {
                if (!((Game)Game.Current).IAP.IsPurchased("premium") && ((Game)Game.Current).IAP.IsPurchased("premium"))
                {
                    // The same two exits as the close button: back to the end panel after a win,
                    // otherwise board on and overlay faded.
                    if (levelLogic.FindComponent<LevelLogic>().LevelCompeted)
                    {
                        this.storePanel.FindComponent<StorePanelBehavior>().HidePanel(() =>
                        {
                            this.endMenuPanel.FindComponent<EndMenuPanelBehavior>().ReShowPanel();
                        });
                    }
                    else
                    {
                        EnableBackground();
                        storePanel.FindComponent<StorePanelBehavior>().HidePanel(() =>
                               {
                                   overlay.FindComponent<OverlayBehavior>().Hide(null);
                               });
                    }
                }
            }
            });
            this.storePanel.AddChild(buttonBuyFullBehavior);


            Level level = null;
            // The level file is resolved into a Level. BuildLevel then adds the board to the scene
            // and returns the active items, plus four entities through out parameters.
            level = LevelsHelpers.ResolveLevel(this.activeLevel.file);

            List<ActiveItem> activeItems =
            ScenesHelpers.BuildLevel(this.EntityManager, level, out this.levelPanel, out this.activeItemsSubpanel, out this.zoomButton, out this.linkButton);


            // Zoom toggles the ZoomComponent on the level panel. Link calls ShowConnections on
            // every trigger in the level, using the Level captured by the closure.
            this.zoomButton.FindComponent<ButtonBehavior>().Action = () => this.levelPanel.FindComponent<ZoomComponent>().ToggleZoom();
            this.linkButton.FindComponent<ButtonBehavior>().Action = () => level.Triggers.ForEach(item => item.ShowConnections());
            // The items subpanel creates one gem entity per active item, matching the list
            // LevelLogic receives below.
            this.activeItemsSubpanel.FindComponent<ActiveItemsSubpanelComponent>().CreateGemEntites(activeItems);

            // LevelLogic gets the items, level, ids and four callbacks: each move calls
            // SetMovesCount, completion calls ShowEndMenu, and two subpanel methods highlight the
            // current gem and grey out finished ones. Keyboard and touch input live on this
            // entity, so they are deactivated with it.
            this.levelLogic = new Entity("LevelLogic")
            .AddComponent(new LevelLogic
            {
                ActiveLevelItems = activeItems,
                Level = level,
                MovedGemAction = this.SetMovesCount,
                LevelCompletedAction = this.ShowEndMenu,
                LevelId = activeLevelId,
                LevelPackIndex = ActiveLevelPackIndex,
                ActivateCurrentGem = activeItemsSubpanel.FindComponent<ActiveItemsSubpanelComponent>().activateGem,
                GrayOutCompletedGem = activeItemsSubpanel.FindComponent<ActiveItemsSubpanelComponent>().GrayOutCompletedGem
            })
            .AddComponent(new KeyboardBehavior())
            .AddComponent(new TouchBehavior());
            this.EntityManager.Add(this.levelLogic);
            // Wired last, because levelLogic did not exist earlier. The level panel and the zoom
            // component share this one LevelLogic instance.
            this.levelPanel.FindComponent<LevelPanelBehavior>().LevelLogic = levelLogic.FindComponent<LevelLogic>();
            this.levelPanel.FindComponent<ZoomComponent>().LevelLogic = levelLogic.FindComponent<LevelLogic>();

        }
        /// <summary>
        /// Deactivates the top bar, board, zoom button and LevelLogic entity together. Dialogs, the
        /// overlay and the backdrop are separate entities and stay active. EnableBackground
        /// reverses exactly these four.
        /// </summary>
        protected void DisableBackground()
        {
            topPanel.IsActive = false;
            levelPanel.IsActive = false;
            zoomButton.IsActive = false;


            levelLogic.IsActive = false;
        }
        /// <summary>
        /// Turns the same four entities back on. Callers run it before the closing panel's hide
        /// animation starts.
        /// </summary>
        protected void EnableBackground()
        {

            topPanel.IsActive = true;
            levelPanel.IsActive = true;
            zoomButton.IsActive = true;
            levelLogic.IsActive = true;

        }

        /// <summary>
        /// Builds a 2D particle system that is not emitting, sized for the current screen. The
        /// ratio is the smaller of width/1080 and height/1920. On 720x1280 both are about 0.667, so
        /// particle sizes run about 2.7 to 5.3 and the emitter is 120 units square. On 1080x2400
        /// the width ratio 1.0 wins, giving sizes 4 to 8 and an emitter of 180.
        /// </summary>
        public Entity CreateParticles(string name, float x, float y)
        {
            Entity particles = new Entity()
                .AddComponent(new Transform2D() { LocalX = x, LocalY = y, DrawOrder = -14 });


            // Unlit material tinted with the pack colour and placed on the alpha layer, like the
            // sprites around it.
            var material = new StandardMaterial
            {
                Diffuse1Path = "Content/Assets/UI/Particle.png",
                DiffuseColor = getPackColor(),
                LightingEnabled = false
            };
            material.LayerId = DefaultLayers.Alpha;
            int width = WaveServices.Platform.ScreenWidth;
            int height = WaveServices.Platform.ScreenHeight;

            float x_ratio = (float)width / 1080;
            float y_ratio = (float)height / 1920;

            float ratio = Math.Min(x_ratio, y_ratio);
            // Emit is false and EmitRate is 0, so nothing appears until Emit is switched on. Up to
            // 25 particles each live exactly 2 seconds, drift with a small random velocity, and
            // end at scale 0.
            return particles
                .AddComponent(new MaterialsMap(material))
                .AddComponent(new ParticleSystem2D()
                {
                    Emit = false,
                    NumParticles = 25,
                    EmitRate = 0,
                    MinLife = 2f,
                    MaxLife = 2f,
                    LocalVelocity = new Vector2(0f, 0f),
                    RandomVelocity = new Vector2(0.6f, 0.2f),
                    MinSize = 4 * ratio,
                    MaxSize = 8 * ratio,
                    EndDeltaScale = 0f,
                    EmitterSize = new Vector3(180 * ratio, 180 * ratio, 0),
                    EmitterShape = ParticleSystem2D.Shape.Rectangle

                })
                .AddComponent(new ParticleSystemRenderer2D());
        }
        /// <summary>
        /// Public route to the pause menu: the board is switched off, then the overlay shows the
        /// pause panel registered on it.
        /// </summary>
        public void ShowPauseMenu()
        {

            DisableBackground();
            this.overlay.FindComponent<OverlayBehavior>().ShowPauseMenu();
        }
        /// <summary>
        /// Mirror of ShowPauseMenu: the board comes back on and the overlay hides its pause panel.
        /// </summary>
        public void HidePauseMenu()
        {

            EnableBackground();
            this.overlay.FindComponent<OverlayBehavior>().HidePauseMenu();
        }
        public void ShowConnections()
        {

        }

        /// <summary>
        /// LevelCompletedAction of LevelLogic. Non-premium players get the banner at once, and both
        /// score texts are set immediately. After 500 ms the board goes off and the overlay opens
        /// the end panel with the move count and the level's maxMovesForGem.
        /// </summary>
        public async void ShowEndMenu(int movesCount)
        {
            if (!((Game)Game.Current).IAP.IsPurchased("premium"))
            {
                ((Game)Game.Current).BannerAds.ShowBanner();
            }
            this.endTotalStepsTextBlock.Text = movesCount.ToString();
            this.endTotalStepsTextBlockShadow.Text = movesCount.ToString();
            WaveServices.TimerFactory.CreateTimer(TimeSpan.FromMilliseconds(500), () =>
            {

                DisableBackground();
                this.overlay.FindComponent<OverlayBehavior>().ShowEndMenu(movesCount, this.activeLevel.maxMovesForGem);

            }, false, null);


        }

        /// <summary>
        /// MovedGemAction of LevelLogic; writes "count/max" into both top-bar texts. For example, 7
        /// moves with a maximum of 12 gives "7/12".
        /// </summary>
        public void SetMovesCount(int count)
        {
            this.movesCountTextBlock.Text = count.ToString() + "/" + this.activeLevel.maxMovesForGem.ToString();
            this.movesCountTextBlockShadow.Text = count.ToString() + "/" + this.activeLevel.maxMovesForGem.ToString();
        }
        /// <summary>
        /// Maps a single digit 0 to 9 to its image path. Any other value, negative or above 9,
        /// falls back to the 0 image.
        /// </summary>
        protected string getNumberAsset(int number)
        {
            switch (number)
            {
                case 0:
                    return "Content/Assets/UI/Numbers/0.png";
                case 1:
                    return "Content/Assets/UI/Numbers/1.png";
                case 2:
                    return "Content/Assets/UI/Numbers/2.png";
                case 3:
                    return "Content/Assets/UI/Numbers/3.png";
                case 4:
                    return "Content/Assets/UI/Numbers/4.png";
                case 5:
                    return "Content/Assets/UI/Numbers/5.png";
                case 6:
                    return "Content/Assets/UI/Numbers/6.png";
                case 7:
                    return "Content/Assets/UI/Numbers/7.png";
                case 8:
                    return "Content/Assets/UI/Numbers/8.png";
                case 9:
                    return "Content/Assets/UI/Numbers/9.png";
                default: return "Content/Assets/UI/Numbers/0.png";
            }
        }

        /// <summary>
        /// Fixed tint per pack index 0 to 5, used for the gem templates, the water sprite and the
        /// particle material. Any other index gets opaque black.
        /// </summary>
        protected Color getPackColor()
        {
            switch (ActiveLevelPackIndex)
            {
                case 0:
                    return new Color("#ffbf3eff");
                case 1:
                    return new Color("#ffe95dff");
                case 2:
                    return new Color("#bcd35fff");
                case 3:
                    return new Color("#46f4d0ff");
                case 4:
                    return new Color("#6fcdffff");
                case 5:
                    return new Color("#558dffff");

                default:
                    return new Color(0, 0, 0, 255);

            }
        }
        /// <summary>
        /// Returns a fixed width for each digit 0 to 9 and 0 for anything else. For 12, the two
        /// digits give 14 and 43.
        /// </summary>
        protected int getNumberWidth(int number)
        {
            switch (number)
            {
                case 0:
                    return 32;
                case 1:
                    return 14;
                case 2:
                    return 43;
                case 3:
                    return 30;
                case 4:
                    return 32;
                case 5:
                    return 36;
                case 6:
                    return 33;
                case 7:
                    return 34;
                case 8:
                    return 34;
                case 9:
                    return 33;
                default: return 0;
            }
        }
    }
}
