/*
 * Builds and runs the level-selection screen. It has a background, a panel showing up to twelve
 * level tiles per page, three pack ribbons, and a top panel with a progress bar, a secret-level
 * hole and a back button. It also has a lock overlay carrying an in-app purchase button.
 * CreateScene builds every entity once, and generateLevelItems creates one tile for every level of
 * every pack up front; afterwards the code only toggles opacity, Enabled and lock flags. The
 * fields levelPack and levelOffset hold the current pack and page. Setting LevelPack goes through
 * showLevelPack, which resets LevelOffset, whose setter calls showLevelItems to hide the old page
 * and reveal the new one or the lock. Gems, unlocks and pack totals all come from saved scores in
 * GameState.LevelsScores compared with each level's maxMovesForGem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WaveEngine.Framework;
using WaveEngine.Framework.Managers;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Common.Input;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using Last_Move.Behaviors.UI;
using WaveEngine.Framework.Graphics;
using WaveEngine.Components.Animation;
using WaveEngine.Framework.Animation;
using WaveEngine.Components.UI;
using Last_Move.Levels;
using Last_Move.Helpers;
using Last_Move.Behaviors;

namespace Last_Move.Scenes
{
    /// <summary>
    /// Scene whose entities are built in CreateScene and then refreshed through the LevelPack and
    /// LevelOffset properties, the ribbon and arrow buttons, and the public score and gem methods.
    /// </summary>
    public class LevelSelectionScene : WaveEngine.Framework.Scene
    {
        /// <summary>
        /// Index, within the current pack's tile list, of the first tile on the visible page;
        /// showLevelItems reveals tiles from here onward, twelve at most.
        /// </summary>
        int levelOffset = 0;
        /// <summary>
        /// Index of the selected pack into LevelsInfo.packs and packsLevelItems; showLevelPack
        /// writes it directly so that its property setter is not re-entered.
        /// </summary>
        int levelPack = 0;
        /// <summary>
        /// Offset of the page shown before the last LevelOffset change, so showLevelItems can hide
        /// those tiles; -1 means no page has been shown yet and nothing needs hiding.
        /// </summary>
        int previousLevelOffset = -1;
        /// <summary>
        /// Overlay shown instead of the tiles while the selected pack is locked: a chain, a text
        /// sprite chosen per pack and an unlock button, all under one entity.
        /// </summary>
        Entity packLock;
        List<Entity> levelItems;
        /// <summary>
        /// One list of tile entities per pack, indexed like LevelsInfo.packs; within a list, the
        /// tile order matches the pack's levels array, and the last entry is the secret level.
        /// </summary>
        List<Entity>[] packsLevelItems;
        /// <summary>
        /// Helper that owns the pop-up entities; the purchase button reports its result message
        /// through it.
        /// </summary>
        PopUpHelpers popUp;

        //UI
        Entity storePanel;
        Entity watchVideoButton;
        Entity overlay;

        Entity topPanelProgressBar;
        Entity secretLevel;
        Entity levelSelectionPanel;
        Entity backButton;
        Entity pack1;
        Entity pack2;
        Entity pack3;
        Entity pack4;
        Entity pack5;


        /// <summary>
        /// Page offset into the current pack; assigning it records the old offset and redraws the
        /// tiles.
        /// </summary>
        public int LevelOffset
        {
            get
            {
                return levelOffset;
            }

            set
            {
                // The old offset must be saved before it is overwritten, because showLevelItems
                // uses previousLevelOffset to hide the tiles of the page being left.
                previousLevelOffset = levelOffset;
                levelOffset = value;

                // Redraws only when the current pack's tile list exists, so an assignment made
                // before generateLevelItems has filled that entry skips showLevelItems.
                if (packsLevelItems[levelPack] != null)
                {
                    showLevelItems();
                }
            }
        }

        /// <summary>
        /// Current pack; assigning it does not just store the value but hides the old pack's tiles
        /// and shows page one of the new pack.
        /// </summary>
        public int LevelPack
        {
            get
            {
                return levelPack;
            }
            // The setter never writes levelPack itself; showLevelPack does, and then resets the
            // page through LevelOffset.
            set
            {
                showLevelPack(value);
            }
        }

        /// <summary>
        /// Runs after CreateScene has built the ribbons, progress bar and secret-level hole, so
        /// updateProgressBar can find all of them.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            // Brings the ribbon badges, the progress bar and the secret-level binding in line with
            // the pack selected when the scene starts.
            updateProgressBar(levelPack);
        }

        /// <summary>
        /// Builds the whole entity tree once, in dependency order: the overlay before the pop-up
        /// that uses it, the ribbons and top panel before the tiles, and the tiles before the first
        /// showLevelItems call.
        /// </summary>
        protected override void CreateScene()
        {
            //camera
            this.EntityManager.Add(ScenesHelpers.CreateCamera());

            //overlay
            overlay = new Entity()
            .AddComponent(new Transform2D()
            {
                Opacity = 0,
                DrawOrder = -10
            })
            .AddComponent(new Sprite("Content/Assets/UI/Overlay.png"))
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
            .AddComponent(new AnimationUI())
            .AddComponent(new OverlayBehavior());
            // The overlay must be in the EntityManager before popUp.CreateScene, which receives it
            // as an argument.
            this.EntityManager.Add(overlay);

            //setup popUp
            this.popUp = new PopUpHelpers();
            // The pop-up is created before any button exists, because the purchase action captures
            // popUp and calls show on it.
            popUp.CreateScene(EntityManager, overlay, null);


            //Setup background
            Entity newBackground = new Entity("Background")
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 0.5f),
                DrawOrder = 3
            })
            .AddComponent(new Sprite("Content/Assets/UI/BackgroundNew.png"))
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
            .AddComponent(new BackgroundBehavior());


            // The background is marked non-serializable, and the falling particles are attached as
            // its child after it has been added.
            newBackground.IsSerializable = false;
            this.EntityManager.Add(newBackground);
            newBackground.AddChild(ScenesHelpers.CreateFallingParticles());

            //Setup levelSelectionPanel
            levelSelectionPanel = new Entity("LevelSelectionPanel")
                    .AddComponent(new Transform2D()
                    {
                        Origin = new Vector2(0.5f, 1.0f),
                        DrawOrder = 0.0f

                    })
                    .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionPanel.png"))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                    .AddComponent(new LevelSelectionPanelBehavior());


            levelSelectionPanel.IsSerializable = false;
            this.EntityManager.Add(levelSelectionPanel);
            // The lock starts disabled and fully transparent; showLevelItems turns it on only when
            // the selected pack fails every unlock rule.
            packLock = new Entity("PackLock")
            {
                Enabled = false
            }
            .AddComponent(new Transform2D()
            {
                Opacity = 0.0f
            });

            // The chain, lock text and button are nested, so each child's LocalY offset (-800,
            // then -400, then -200) is applied relative to its parent.
            var chain = packLock.AddChild(new Entity()
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 1.0f),
                LocalY = -800,
                DrawOrder = -2
            })
            .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/Chain.png"))
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha)));

            // The text sprite starts with pack 2's texture; showLevelItems replaces TexturePath
            // with the texture for levelPack + 1 each time the lock is shown.
            var lockText = chain.AddChild(new Entity("LockText")
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 1.0f),
                LocalY = -400,
                Scale = new Vector2(1, 1),
                DrawOrder = -2
            })
            .AddComponent(new Sprite() { TexturePath = getTextureForLockText(2) })
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha)));

            // Unlock button that starts a purchase for the pack currently selected. The pack is
            // read from levelPack when clicked, not when built.
            var button = lockText.AddChild(ScenesHelpers.AppendInterfaceInput(new Entity("ButtonPack"))
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 1.0f),
                LocalY = -200,
                DrawOrder = -0.2f
            })
            .AddComponent(new SpriteAtlas("Content/Assets/UI/LevelSelectionScreen/UnlockButton.spritesheet"))
            .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
            .AddComponent(new Animation2D())
            .AddComponent(new ButtonBehavior()
            {
                AnimationIdle = "Idle",
                AnimationActive = "Active",
                Action = async () =>
                {            
                    // The product name and number are built from the selected pack when clicked.
                    // For example, with levelPack 1 it requests "pack2" with number 2, which is
                    // the name showLevelItems later checks with IAP.IsPurchased.
                    var result = await ((Game)Game.Current).IAP.PurchasePack("pack" + (levelPack+1).ToString(), levelPack+1);
                    // Item1 is the success flag and Item2 the message to show. Both branches show
                    // the message, but only a success redraws the tiles, which re-runs the unlock
                    // check and can hide the lock.
                    if (result.Item1) {
                        popUp.show(result.Item2);
                        showLevelItems();
                    }
                    else {
                        popUp.show(result.Item2);
                    }
                   
                }
            }
            ));

            // The lock is parented to the panel, so it moves and activates with it.
            levelSelectionPanel.AddChild(packLock);
            //ribbons

            pack1 = ScenesHelpers.AppendInterfaceInput(new Entity())
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 0),
                DrawOrder = -1.0f,
                LocalPosition = new Vector2(-200, -1345)
            })
            .AddComponent(new SpriteAtlas("Content/Assets/UI/PackRibbons.spritesheet"))
            .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
            .AddComponent(new Animation2D())
            .AddComponent(new ButtonBehavior()
            {
                AnimationIdle = "1Active",
                AnimationActive = "1Active",
                Action = () =>
                {
                    // changeLevelPack returns true only when the pack really changed. In that case
                    // the chosen ribbon uses its "Active" animation for both idle and pressed, and
                    // the other two return to their plain idle animation. UpdateIdleAnimation
                    // applies the new idle name at once.
                    if(this.changeLevelPack(0))
                    {
                        pack1.FindComponent<ButtonBehavior>().AnimationIdle = "1Active";
                        pack1.FindComponent<ButtonBehavior>().AnimationActive = "1Active";
                        pack1.FindComponent<ButtonBehavior>().UpdateIdleAnimation();

                        pack2.FindComponent<ButtonBehavior>().AnimationIdle = "2";
                        pack2.FindComponent<ButtonBehavior>().AnimationActive = "2Active";
                        pack2.FindComponent<ButtonBehavior>().UpdateIdleAnimation();

                        pack3.FindComponent<ButtonBehavior>().AnimationIdle = "3";
                        pack3.FindComponent<ButtonBehavior>().AnimationActive = "3Active";
                        pack3.FindComponent<ButtonBehavior>().UpdateIdleAnimation();
                    }
                }

            })
            .AddChild(
                new Entity("PerfectScores")
                {
                    Enabled = false
                }
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0.5f, 1),
                    LocalY = 22,
                    DrawOrder = -1.0f,
                })
                .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/PerfectScoresTemplate.png")
                {
                    TintColor = getPackColor(0)
                })
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddChild(new Entity("Shading")
                    .AddComponent(new Transform2D()
                    {
                    Origin = new Vector2(0.5f, 1),
                    LocalY = -2,
                    DrawOrder = -1.0f,
                    })
                    .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/PerfectScoresShading.png"))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                )
            ); 
            //pack1
            //#ffe95dff
            pack2 = ScenesHelpers.AppendInterfaceInput(new Entity())
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 0),
                DrawOrder = -1.0f,
                LocalPosition = new Vector2(-70, -1345)
            })
            .AddComponent(new SpriteAtlas("Content/Assets/UI/PackRibbons.spritesheet"))
            .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
            .AddComponent(new Animation2D())
            .AddComponent(new ButtonBehavior()
            {
                AnimationIdle = "2",
                AnimationActive = "2Active",
                Action = () =>
                {

                    // Same ribbon swap as the first ribbon, with the second ribbon kept in its
                    // active look.
                    if(this.changeLevelPack(1))
                    {
                        pack1.FindComponent<ButtonBehavior>().AnimationIdle = "1";
                        pack1.FindComponent<ButtonBehavior>().AnimationActive = "1Active";
                        pack1.FindComponent<ButtonBehavior>().UpdateIdleAnimation();

                        pack2.FindComponent<ButtonBehavior>().AnimationIdle = "2Active";
                        pack2.FindComponent<ButtonBehavior>().AnimationActive = "2Active";
                        pack2.FindComponent<ButtonBehavior>().UpdateIdleAnimation();

                        pack3.FindComponent<ButtonBehavior>().AnimationIdle = "3";
                        pack3.FindComponent<ButtonBehavior>().AnimationActive = "3Active";
                        pack3.FindComponent<ButtonBehavior>().UpdateIdleAnimation();
                    }
                }

            })
            .AddChild(new Entity("PerfectScores")
            {
                Enabled = false
            }
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 1),
                LocalY = 10,
                DrawOrder = -1.0f,
            })
            .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/PerfectScoresTemplate.png")
            {
                TintColor = getPackColor(1)
            })
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
            .AddChild(new Entity("Shading")
                .AddComponent(new Transform2D()
                {
                Origin = new Vector2(0.5f, 1),
                LocalY = -2,
                DrawOrder = -1.0f,
                })
                .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/PerfectScoresShading.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
            )
            );

            //pack2
            //#bcd35fff
            pack3 = ScenesHelpers.AppendInterfaceInput(new Entity())
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 0),
                DrawOrder = -1.0f,
                LocalPosition = new Vector2(60, -1345)
            })
            .AddComponent(new SpriteAtlas("Content/Assets/UI/PackRibbons.spritesheet"))
            .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
            .AddComponent(new Animation2D() { CurrentAnimation = "3", PlayAutomatically = true })
            .AddComponent(new ButtonBehavior()
            {
                AnimationIdle = "3",
                AnimationActive = "3Active",
                Action = () =>
                {
                    // Same ribbon swap, with the third ribbon kept in its active look. This
                    // ribbon's Animation2D already starts by playing "3".
                    if(this.changeLevelPack(2))
                    {
                        pack1.FindComponent<ButtonBehavior>().AnimationIdle = "1";
                        pack1.FindComponent<ButtonBehavior>().AnimationActive = "1Active";
                        pack1.FindComponent<ButtonBehavior>().UpdateIdleAnimation();

                        pack2.FindComponent<ButtonBehavior>().AnimationIdle = "2";
                        pack2.FindComponent<ButtonBehavior>().AnimationActive = "2Active";
                        pack2.FindComponent<ButtonBehavior>().UpdateIdleAnimation();

                            pack3.FindComponent<ButtonBehavior>().AnimationIdle = "3Active";
                            pack3.FindComponent<ButtonBehavior>().AnimationActive = "3Active";
                            pack3.FindComponent<ButtonBehavior>().UpdateIdleAnimation();
                    }
                }

            })
            .AddChild(new Entity("PerfectScores")
            {
                Enabled = false
            }
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 1),
                LocalY = 10,
                DrawOrder = -1.0f,
            })
            .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/PerfectScoresTemplate.png")
            {
                TintColor = getPackColor(2)
            })
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
            .AddChild(new Entity("Shading")
                .AddComponent(new Transform2D()
                {
                Origin = new Vector2(0.5f, 1),
                LocalY = -2,
                DrawOrder = -1.0f,
                })
                .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/PerfectScoresShading.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
            )
            );

            // Each ribbon's hidden PerfectScores child, tinted with its pack color, is turned on
            // by updateProgressBar once that pack is fully perfect.
            levelSelectionPanel.AddChild(pack1);
            levelSelectionPanel.AddChild(pack2);
            levelSelectionPanel.AddChild(pack3);

            //Setup TopPanel
            {
                // The braces only scope the local variables used to build the top panel and its
                // children.
                Entity newTopPanel = new Entity("TopPanel")
                    .AddComponent(new Transform2D()
                    {
                        Origin = new Vector2(0.5f, 0),
                        DrawOrder = 0.0f,
                        Opacity = 1.0f
                    })
                    .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/topMenu.png"))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                        .AddComponent(new TopPanelBehavior());

                    newTopPanel.IsSerializable = false;
                    this.EntityManager.Add(newTopPanel);
                    //TopPanelBG
                    Entity newTopPanelBG = new Entity("TopPanelBG")
                .AddComponent(new Transform2D()
                {
                    LocalY = -5,
                    LocalX = 55,
                    Origin = new Vector2(0.5f, -0.5f),
                    DrawOrder = 2.0f

                })
                .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/topMenuBG.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));
                newTopPanel.AddChild(newTopPanelBG);





                //Hole on the top panel

                secretLevel = ScenesHelpers.AppendInterfaceInput(new Entity("secretLevel")
                    .AddComponent(new Transform2D()
                    {
                        Origin = new Vector2(0.5f, 0.5f),
                        LocalX = 408,
                        LocalY = 100,
                        DrawOrder = -1.0f,
                        Opacity = 0.0f
                    })
                    .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/skullAreaBlurTest.png"))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                    .AddComponent(new SetSecretLevelBehavior()));

                //TopPanelProgressBar
                topPanelProgressBar = new Entity("TopPanelProgressBar")
                    .AddComponent(new Transform2D()
                    {
                        LocalY = -5,
                        LocalX = -335,
                        Origin = new Vector2(0, -0.5f),
                        DrawOrder = 1.0f
                    })
                    .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/topMenuProgressBarWhite1px.png"))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                    .AddComponent(new TopPanelProgressBarBehavior()
                    {
                        secretLevel = secretLevel
                    });
                // secretLevel is transparent but clickable; setSecretLevel decides which level it
                // opens.
                newTopPanel.AddChild(secretLevel);

                // The behavior's topPanel reference is set to the progress-bar entity it belongs
                // to.
                topPanelProgressBar.FindComponent<TopPanelProgressBarBehavior>().topPanel = topPanelProgressBar;
                newTopPanel.AddChild(topPanelProgressBar);
                // Binds the hole to pack 0's last level; updateProgressBar rebinds it whenever the
                // pack changes.
                setSecretLevel(0);


                //back button

                backButton = ScenesHelpers.AppendInterfaceInput(new Entity())
                        .AddComponent(new Transform2D()
                        {
                            Origin = new Vector2(1.0f, 0),
                            LocalPosition = new Vector2(-350, 50),
                            DrawOrder = -1.0f,
                        })
                        .AddComponent(new SpriteAtlas("Content/Assets/UI/BackButton.spritesheet"))
                        .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                        .AddComponent(new Animation2D())
                        .AddComponent(new ButtonBehavior()
                        {
                            AnimationActive = "Active",
                            AnimationIdle = "Idle",
                            Action = () =>
                            {
                                // Returns to the scene stored under "MenuScene" in the game's
                                // scene table.
                                ScenesHelpers.SwitchScene(((Game)Game.Current).scenes["MenuScene"], 1000, false);
                            }
                        });
                newTopPanel.AddChild(backButton);

                // Right page arrow. Its ArrowButtonBehavior gets a reference to this scene, and
                // the Animation2D starts on "Active" without autoplay.
                var arrowRight = ScenesHelpers.AppendInterfaceInput(new Entity())
                        .AddComponent(new Transform2D()
                        {
                            X = 400,
                            Y = -750,
                            Origin = new Vector2(0.0f, 0.5f),
                            DrawOrder = 1,
                        })
                        .AddComponent(new SpriteAtlas("Content/Assets/UI/Arrow.spritesheet"))
                        .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                        .AddComponent(new Animation2D() { CurrentAnimation = "Active", PlayAutomatically = false })
                .AddComponent(new ArrowButtonBehavior()
                {
                    ArrowType = ArrowButtonBehavior.ArrowTypeValue.Right,
                    LevelSelectionScene = this

                });

                // Left page arrow, drawn with the same sheet flipped horizontally, starting on the
                // "Disabled" animation.
                var arrowLeft = ScenesHelpers.AppendInterfaceInput(new Entity())
                        .AddComponent(new Transform2D()
                        {
                            X = -415,
                            Y = -750,
                            Origin = new Vector2(1.0f, 0.5f),
                            DrawOrder = 1,
                            Effect = SpriteEffects.FlipHorizontally
                        })
                        .AddComponent(new SpriteAtlas("Content/Assets/UI/Arrow.spritesheet"))
                        .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                        .AddComponent(new Animation2D() { CurrentAnimation = "Disabled", PlayAutomatically = false })
                .AddComponent(new ArrowButtonBehavior()
                {
                    ArrowType = ArrowButtonBehavior.ArrowTypeValue.Left,
                    LevelSelectionScene = this
                });

                // The arrows belong to the panel, so they are hidden together with it by
                // DisableBackground.
                levelSelectionPanel.AddChild(arrowRight);
                levelSelectionPanel.AddChild(arrowLeft);
            }
            

            //generate level packs boards
            generateLevelItems(levelSelectionPanel);
            showLevelItems();
        }

        /// <summary>
        /// Makes the level panel and the back button inactive together through a chained
        /// assignment; EnableBackground reverses it.
        /// </summary>
        protected void DisableBackground()
        {
            this.levelSelectionPanel.IsActive = this.backButton.IsActive = false;
        }

        protected void EnableBackground()
        {
            this.levelSelectionPanel.IsActive = this.backButton.IsActive = true;
        }

        /// <summary>
        /// Maps the pack number shown on the lock (levelPack + 1) to its text texture. Only 2 and 3
        /// have a texture; any other number returns value as initialised.
        /// </summary>
        public string getTextureForLockText(int pack)
        {
            string value = "";
            switch (pack)
            {
                case (2):
                    value = "Content/Assets/UI/LevelSelectionScreen/Pack2Text.png";
                    break;
                case (3):
                    value = "Content/Assets/UI/LevelSelectionScreen/Pack3Text.png";
                    break;
                default:
                    break;
            }
            return value;
        }

        /// <summary>
        /// Refreshes one tile's gems after its score changes, then unlocks the next tile.
        /// </summary>
        public void UpdateGemsOnLevelSelection(int levelIndex, int levelPackIndex)
        {
            var selectedLevelItem = packsLevelItems[levelPackIndex][levelIndex].FindComponent<LevelSelectItemBehavior>();
            // Reads the saved score by level id and pack index, while the tile is found by list
            // position. Both indices must be valid for packsLevelItems and LevelsInfo.
            int currentScore = ((Game)Game.Current).GameState.LevelsScores.GetLevelScore(LevelsInfo.packs[levelPackIndex].levels[levelIndex].id, levelPackIndex);
            int maxMovesToPerfectScore = LevelsInfo.packs[levelPackIndex].levels[levelIndex].maxMovesForGem;

            var leftGem = selectedLevelItem.LeftGem.FindComponent<Transform2D>();
            // Any positive score shows the completion gem; a score of 0 counts as not played.
            leftGem.Opacity = currentScore > 0 ? 1.0f : 0.0f;

            var middleGem = selectedLevelItem.MiddleGem.FindComponent<Transform2D>();
            // The perfect gem needs a score in 1..maxMovesForGem. For example, with maxMovesForGem
            // 10, a score of 8 shows both gems, 12 shows only the completion gem, and 0 shows
            // neither.
            middleGem.Opacity = currentScore > 0 && currentScore <= maxMovesToPerfectScore ? 1.0f : 0.0f;


            // The last tile in the list has no successor, so only earlier tiles trigger the unlock
            // step. The tile list used for the unlock is indexed by the levelPack field.
            if (levelIndex + 1 < packsLevelItems[levelPackIndex].Count)
            {
                var chainLock = packsLevelItems[levelPack][levelIndex + 1].FindChild("ChainLock", false).FindComponent<Transform2D>();
                chainLock.Opacity = 0.0f;

                var behavior = packsLevelItems[levelPack][levelIndex + 1].FindComponent<LevelSelectItemBehavior>();
                behavior.IsLocked = false;
            }
        }

        /// <summary>
        /// Tint per pack index, applied to tiles and ribbon badges; indexes 0 to 5 have a color,
        /// and any other index returns a default-constructed Color.
        /// </summary>
        public WaveEngine.Common.Graphics.Color getPackColor(int levelPack)
        {
            Color packColor = new Color();
            switch (levelPack)
            {
                case 0:
                    packColor = new Color("#ffbf3eff"); //orange
                    break;
                case 1:
                    packColor = new Color("#ffe95dff"); //yellow
                    break;
                case 2:
                    packColor = new Color("#bcd35fff"); //green
                    break;
                case 3:
                    packColor = new Color("#46f4d0ff");
                    break;
                case 4:
                    packColor = new Color("#6fcdffff");
                    break;
                case 5:
                    packColor = new Color("#558dffff");
                    break;
            }
            return packColor;
        }

        /// <summary>
        /// Puts every tile of every pack back in its never-played look; only tile state is changed,
        /// and no saved score is touched here.
        /// </summary>
        public void ResetGems()
        {
            // pack[0] in the loop body is compared by reference, so exactly the first tile of each
            // list stays unlocked.
            foreach (var pack in packsLevelItems)
            {
                foreach (var levelItem in pack)
                {
                    var behavirour = levelItem.FindComponent<LevelSelectItemBehavior>();
                    var middleGemTransform = behavirour.MiddleGem.FindComponent<Transform2D>();
                    middleGemTransform.Opacity = 0.0f;
                    behavirour.LeftGem.FindComponent<Transform2D>().Opacity = 0.0f;

                    // Every tile except the first of each pack is locked again and gets its
                    // chain back. Both the completion gem and the perfect gem are cleared.
                    if (pack[0] != levelItem)
                    {
                        // Locking goes through the behavior and the chain's opacity together,
                        // matching how generateLevelItems set them up.
                        behavirour.IsLocked = true;


                        var chainLockSprite = levelItem.FindChild("ChainLock", false).FindComponent<Transform2D>();
                        chainLockSprite.Opacity = 1.0f;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes everything that depends on the chosen pack: the three ribbon badges, the top
        /// progress bar and the secret-level binding.
        /// </summary>
        public void updateProgressBar(int pack) {

            // A badge is shown only when every level in that pack scores the maximum 2. For a
            // 10-level pack the total must reach 20, so a single level that is completed but not
            // perfect (19) keeps it hidden.
            pack1.FindChild("PerfectScores", false).Enabled = calculateTotalPackScore(0) >= LevelsInfo.packs[0].levels.Length * 2;
            pack2.FindChild("PerfectScores", false).Enabled = calculateTotalPackScore(1) >= LevelsInfo.packs[1].levels.Length * 2;
            pack3.FindChild("PerfectScores", false).Enabled = calculateTotalPackScore(2) >= LevelsInfo.packs[2].levels.Length * 2;

            // The bar's own behavior computes the fill for the given pack.
            topPanelProgressBar.FindComponent<TopPanelProgressBarBehavior>().updateProgressBar(pack);
            this.setSecretLevel(pack);
        }

        /// <summary>
        /// A level is playable when it is the first of its pack or when the level before it has a
        /// saved score above 0.
        /// </summary>
        public bool IsLevelUnlocked(int levelIndex, int packId)
        {
            if (levelIndex < 1)
            {
                return true;               
            }

            // Uses the id of the level at levelIndex - 1, so levelIndex must be within the pack's
            // levels array.
            if (((Game)Game.Current).GameState.LevelsScores.GetLevelScore(LevelsInfo.packs[packId].levels[levelIndex - 1].id, packId) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Switches pack and reports whether it changed; the ribbon handlers swap animations only
        /// on true.
        /// </summary>
        protected bool changeLevelPack(int newLevelPack)
        {
            // Runs before the comparison, so clicking the ribbon of the pack already shown still
            // refreshes the badges and progress bar.
            updateProgressBar(newLevelPack);

            if (newLevelPack != LevelPack)
            {
                

                // Goes through the property, so the old pack's tiles are hidden and page one of
                // the new pack is shown.
                LevelPack = newLevelPack;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hides every tile of the outgoing pack, then switches pack and resets to the first page.
        /// </summary>
        protected void showLevelPack(int newLevelPack)
        {
            // Tiles of the old pack must be hidden before levelPack changes, because afterwards
            // showLevelItems only touches the new pack's list.
            foreach (Entity levelItem in packsLevelItems[levelPack])
            {
                levelItem.FindComponent<Transform2D>().Opacity = 0.0f;
                levelItem.Enabled = false;
            }

            // The field is set directly, because assigning LevelPack here would call this method
            // again.
            levelPack = newLevelPack;
            LevelOffset = 0;
        }

        /// <summary>
        /// Sums 2 for each level at or below maxMovesForGem, 1 for each other level with a positive
        /// score, and 0 for unplayed levels, so the maximum is twice the level count.
        /// </summary>
        public int calculateTotalPackScore(int pack)
        {
            int totalScore = 0;

            foreach (var level in LevelsInfo.packs[pack].levels)
            {
                int score = ((Game)Game.Current).GameState.LevelsScores.GetLevelScore(level.id, pack);
                int maxMovesForGem = level.maxMovesForGem;

                // For example, three levels with maxMovesForGem 6 and scores 5, 9 and 0 give 2 + 1
                // + 0 = 3.
                totalScore += (score > 0 ? (score <= maxMovesForGem ? 2 : 1) : 0);
            }
            return totalScore;
        }

        /// <summary>
        /// Counts the levels of a pack with a positive saved score, ignoring whether they are
        /// perfect.
        /// </summary>
        public int levelsCompleted(int pack)
        {
            int totalScore = 0;

            foreach (var level in LevelsInfo.packs[pack].levels)
            {
                int score = ((Game)Game.Current).GameState.LevelsScores.GetLevelScore(level.id, pack);

                totalScore += (score > 0 ? 1 : 0);
            }
            return totalScore;
        }




        /// <summary>
        /// Decides whether the selected pack is open, then hides the previous page and shows the
        /// current page or the lock instead.
        /// </summary>
        protected async void showLevelItems()
        {

            bool unlocked = false;
            var pack = LevelsInfo.packs[LevelPack];
          

            // Pack 1 opens once pack 0 has at most one level left unplayed. A pack above 1 opens
            // once the previous pack's total reaches this pack's scoreNeededToUnlockNextPack.
            // Packs 1 and 2 also open when "pack2" or "pack3" has been bought.
            if (levelPack == 0 || //first pack is always unlocked
                (levelPack == 1 && levelsCompleted(LevelPack - 1) >= LevelsInfo.packs[LevelPack - 1].levels.Length - 1) ||
                (levelPack > 1 && calculateTotalPackScore(LevelPack - 1) >= pack.scoreNeededToUnlockNextPack) ||
                (LevelPack == 1 && ((Game)Game.Current).IAP.IsPurchased("pack2")) ||
                (LevelPack == 2 && ((Game)Game.Current).IAP.IsPurchased("pack3"))
                )
            {
                unlocked = true;
            }

            // Twelve tiles per page. In each step the old tile is hidden before the new one is
            // shown, so an index on both pages (for example previous and current offset both 0)
            // ends up visible.
            for (int i = 0; i < 12; i++)
            {
                //remove levelitems of last page
                if (previousLevelOffset != -1 && previousLevelOffset + i < packsLevelItems[levelPack].Count)
                {
                    packsLevelItems[levelPack][previousLevelOffset + i].FindComponent<Transform2D>().Opacity = 0.0f;
                    packsLevelItems[levelPack][previousLevelOffset + i].Enabled = false;
                }

                //show levelitems of this page
                if (unlocked && levelOffset + i < packsLevelItems[levelPack].Count - 1) //the secret level is not shown as an item, so we need the minus one
                {
                    packsLevelItems[levelPack][levelOffset + i].FindComponent<Transform2D>().Opacity = 1.0f;
                    packsLevelItems[levelPack][levelOffset + i].Enabled = true;
                }
            }

            // The lock shows the text for the next pack number, so selecting pack 1 shows the
            // texture for 2.
            if (unlocked)
            {
                packLock.Enabled = false;
                packLock.FindComponent<Transform2D>().Opacity = 0.0f;
            }
            else
            {
                packLock.Enabled = true;
                packLock.FindChild("LockText", false).FindComponent<Sprite>().TexturePath = getTextureForLockText(levelPack + 1);
                packLock.FindComponent<Transform2D>().Opacity = 1.0f;
            }

        }

        /// <summary>
        /// Opens the loading scene for the chosen level; the same handler is bound to every tile
        /// and to the secret-level hole.
        /// </summary>
        protected void LevelItemAction(int levelIndex, int levelPackIndex)
        {
            ScenesHelpers.SwitchScene(new LevelLoadingScene()
            {
                ActiveLevelId = levelIndex,
                ActiveLevelPackIndex = levelPackIndex
            }, 500, false);
        }

        /// <summary>
        /// Points the top-panel hole at the last level of the given pack; for a pack of 25 levels
        /// it gets levelIndex 24.
        /// </summary>
        protected void setSecretLevel(int pack) {
            int lastLevelIndex = LevelsInfo.packs[pack].levels.Length - 1;
            secretLevel.FindComponent<SetSecretLevelBehavior>().levelIndex = lastLevelIndex;
            secretLevel.FindComponent<SetSecretLevelBehavior>().levelPackIndex = pack;

            secretLevel.FindComponent<SetSecretLevelBehavior>().Action = LevelItemAction;
        }

        /// <summary>
        /// Creates every tile of every pack in advance, disabled and transparent, with its lock
        /// chain, gem hole, gems and number, so paging only has to toggle visibility.
        /// </summary>
        protected void generateLevelItems(Entity levelSelectionPanel)
        {
            // Sized from LevelsInfo.packs, so each pack gets its own list at the same index.
            packsLevelItems = new List<Entity>[LevelsInfo.packs.Length];

            for (int p = 0; p < LevelsInfo.packs.Length; p++) //loop through all pack
            {
                packsLevelItems[p] = new List<Entity>(); //generate list for levelitems

                // Layout: the page-relative index i % 12 fills three columns (x -220, 0, 220) and
                // four rows, with posY = (4 - row) * 250 + 120. For example, i = 17 gives page
                // index 5, row 1 and column 2, so posY is 870 and the tile sits at (220, -870).
                for (int i = 0; i < LevelsInfo.packs[p].levels.Length; i++)
                {
                    //position calc
                    float posY = (4 - ((int)(i % 12 / 3))) * 250 + 120;
                    float posX = 0;

                    switch (i % 12 % 3)
                    {
                        case 0:
                            posX = -220;
                            break;
                        case 1:
                            posX = 0;
                            break;
                        case 2:
                            posX = 220;
                            break;
                    }

                    //gems
                    int currentScore = ((Game)Game.Current).GameState.LevelsScores.GetLevelScore(LevelsInfo.packs[p].levels[i].id, p);
                    int maxMovesToPerfectScore = LevelsInfo.packs[p].levels[i].maxMovesForGem;
                    // The lock is taken from saved scores when the tiles are built; later unlocks
                    // go through UpdateGemsOnLevelSelection.
                    bool levelUnlocked = IsLevelUnlocked(i, p);

                    // LevelSelectItemBehavior carries the level and pack index into
                    // LevelItemAction, and IsLocked is the opposite of levelUnlocked.
                    var levelItemEntity = ScenesHelpers.AppendInterfaceInput(new Entity())
                        .AddComponent(new Transform2D()
                        {
                            Origin = new Vector2(0.5f, 0.0f),
                            Position = new Vector2(posX, -posY),
                            DrawOrder = -1.0f,
                            Opacity = 0.0f
                        })
                        .AddComponent(new SpriteAtlas("Content/Assets/UI/LevelItem.spritesheet")
                        {
                            TintColor = getPackColor(p)
                        })
                        .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))

                        //animations
                        .AddComponent(new Animation2D()
                        {
                            CurrentAnimation = "Idle",
                            PlayAutomatically = true
                        })
                        //behavior
                        .AddComponent(new LevelSelectItemBehavior()
                        {
                            levelIndex = i,
                            levelPackIndex = p,
                            IsLocked = !levelUnlocked,
                            Action = LevelItemAction
                        })
                        //Chain
                        .AddChild(
                        new Entity("ChainLock")
                        .AddComponent(new Transform2D()
                        {
                            DrawOrder = -3,
                            LocalY = 24,
                            Origin = new Vector2(0.5f, 0),
                            Opacity = levelUnlocked ? 0.0f : 1.0f
                        })
                        .AddComponent(new Sprite("Content/Assets/UI/LevelItemLock.png"))
                        .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                        );

                    Entity levelChallengeHole = new Entity("Level" + i.ToString() + "ChallengeHole1")
                        .AddComponent(new Transform2D()
                        {
                            Origin = new Vector2(0.5f, 0),
                            LocalY = 155,
                            DrawOrder = -1
                        })
                        .AddComponent(new Sprite("Content/Assets/UI/LevelGemHole.png"))
                        .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

                    // The completion gem sits 10 units left of the hole and is visible for any
                    // positive score, the same rule as UpdateGemsOnLevelSelection.
                    Entity levelChallengeLeftGem = new Entity()
                    .AddComponent(new Transform2D()
                    {
                        Origin = new Vector2(0.5f, 0),
                        LocalX = -10,
                        LocalY = 155,
                        DrawOrder = -2,
                        Opacity = (currentScore > 0 ? 1 : 0)
                    })
                    .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/unCompletedGem.png"))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

                    // The perfect gem is visible only for a score between 1 and maxMovesForGem.
                    Entity levelChallengeMiddleGem = new Entity()
                    .AddComponent(new Transform2D()
                    {
                        Origin = new Vector2(0.5f, 0),
                        LocalY = 155,
                        DrawOrder = -3,
                        Opacity = (currentScore > 0 && currentScore <= maxMovesToPerfectScore ? 1 : 0)
                    })
                    .AddComponent(new Sprite("Content/Assets/UI/LevelSelectionScreen/completedGem.png"))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

                    // The gem entities are stored on the behavior so that
                    // UpdateGemsOnLevelSelection and ResetGems can reach them without searching
                    // children.
                    var levelBehavior = levelItemEntity.FindComponent<LevelSelectItemBehavior>();
                    levelBehavior.LeftGem = levelChallengeLeftGem;
                    levelBehavior.MiddleGem = levelChallengeMiddleGem;
                    levelItemEntity.AddChild(levelChallengeHole);
                    levelItemEntity.AddChild(levelChallengeLeftGem);
                   
                    levelItemEntity.AddChild(levelChallengeMiddleGem);

                    levelSelectionPanel.AddChild(levelItemEntity);
                    // The number drawn on the tile is the level's id, not its position in the
                    // pack.
                    generateLevelItemNumber(levelItemEntity, LevelsInfo.packs[p].levels[i].id);
                    // Starts disabled (and transparent) until showLevelItems reveals the tile's
                    // page.
                    levelItemEntity.Enabled = false;

                    packsLevelItems[p].Add(levelItemEntity);
                }

            }
        }

        /// <summary>
        /// Draws a number on a tile as one sprite per decimal digit, positioned through each
        /// digit's origin; ids with more than three digits get no sprites.
        /// </summary>
        protected void generateLevelItemNumber(Entity levelItem, int number)
        {
            string numberStr = number.ToString();
            // One digit is centred horizontally with origin 0.5.
            if (numberStr.Length == 1)
            {
                int digit1 = int.Parse(numberStr[0] + "");

                //create digit1
                Entity number1 = new Entity()
                    .AddComponent(new Transform2D()
                    {
                        DrawOrder = -2,
                        Origin = new Vector2(0.5f, -0.8f)
                    })
                    .AddComponent(new Sprite(getNumberAsset(digit1)))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));
                levelItem.AddChild(number1);
            }
            else if (numberStr.Length == 2)
            {
                // Two digits meet at the centre: the first is right-aligned at X = -5 and the
                // second left-aligned at X = 5, leaving a gap of 10.
                int digit1 = int.Parse(numberStr[0] + "");
                int digit2 = int.Parse(numberStr[1] + "");
                //create digit1
                Entity number1 = new Entity()
                    .AddComponent(new Transform2D()
                    {
                        DrawOrder = -2,
                        X = -5,
                        Origin = new Vector2(1, -0.8f)
                    })
                    .AddComponent(new Sprite(getNumberAsset(digit1)))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

                Entity number2 = new Entity()
                    .AddComponent(new Transform2D()
                    {
                        DrawOrder = -2,
                        X = 5,
                        Origin = new Vector2(0f, -0.8f)
                    })
                    .AddComponent(new Sprite(getNumberAsset(digit2)))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

                levelItem.AddChild(number1);
                levelItem.AddChild(number2);
            }
            else if (numberStr.Length == 3)
            {
                // Three digits are spread by origin alone: -0.7, 0.5 and 1.7 place them to the
                // right, at the centre and to the left of the tile's anchor.
                int digit1 = int.Parse(numberStr[0] + "");
                int digit2 = int.Parse(numberStr[1] + "");
                int digit3 = int.Parse(numberStr[2] + "");
                //create digit1
                Entity number1 = new Entity()
                    .AddComponent(new Transform2D()
                    {
                        DrawOrder = -2,
                        Origin = new Vector2(-0.7f, -0.8f)
                    })
                    .AddComponent(new Sprite(getNumberAsset(digit1)))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

                Entity number2 = new Entity()
                    .AddComponent(new Transform2D()
                    {
                        DrawOrder = -2,
                        Origin = new Vector2(0.5f, -0.8f)
                    })
                    .AddComponent(new Sprite(getNumberAsset(digit2)))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

                Entity number3 = new Entity()
                    .AddComponent(new Transform2D()
                    {
                        DrawOrder = -2,
                        Origin = new Vector2(1.7f, -0.8f)
                    })
                    .AddComponent(new Sprite(getNumberAsset(digit3)))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

                levelItem.AddChild(number1);
                levelItem.AddChild(number2);
                levelItem.AddChild(number3);
            }
        }

        /// <summary>
        /// Maps one digit to its number image.
        /// </summary>
        protected string getNumberAsset(int number)
        {
            switch (number)
            {
                case (0):
                    return "Content/Assets/UI/Numbers/0.png";
                case (1):
                    return "Content/Assets/UI/Numbers/1.png";
                case (2):
                    return "Content/Assets/UI/Numbers/2.png";
                case (3):
                    return "Content/Assets/UI/Numbers/3.png";
                case (4):
                    return "Content/Assets/UI/Numbers/4.png";
                case (5):
                    return "Content/Assets/UI/Numbers/5.png";
                case (6):
                    return "Content/Assets/UI/Numbers/6.png";
                case (7):
                    return "Content/Assets/UI/Numbers/7.png";
                case (8):
                    return "Content/Assets/UI/Numbers/8.png";
                case (9):
                    return "Content/Assets/UI/Numbers/9.png";
                // Values outside 0 to 9 fall back to the image for 0.
                default:
                    return "Content/Assets/UI/Numbers/0.png";
            }
        }

        /// <summary>
        /// Returns a fixed width for each digit 0 to 9 and 0 for any other value.
        /// </summary>
        protected int getNumberWidth(int number)
        {
            switch (number)
            {
                case (0):
                    return 32;
                case (1):
                    return 14;
                case (2):
                    return 43;
                case (3):
                    return 30;
                case (4):
                    return 32;
                case (5):
                    return 36;
                case (6):
                    return 33;
                case (7):
                    return 34;
                case (8):
                    return 34;
                case (9):
                    return 33;
                default:
                    return 0;
            }
        }
    }
}
