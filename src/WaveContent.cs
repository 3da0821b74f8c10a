namespace Last_Move
{
    /// <summary>
    /// Wave Content class
    /// </summary>
    public sealed class WaveContent
    {
        /// <summary>
        /// Game Info
        /// </summary>
        public const string GameInfo = "Content/Last_Move.wgame";

        /// <summary>
        /// WaveContent constructor
        /// </summary>
        public WaveContent()
        {
        }

        /// <summary>
        /// Content.Assets class
        /// </summary>
        public sealed class Assets
        {
            /// <summary>
            /// Content.Assets constructor
            /// </summary>
            public Assets()
            {
            }

            /// <summary>
            /// Content.Assets.Fonts class
            /// </summary>
            public sealed class Fonts
            {
                /// <summary>
                /// Content/Assets/Fonts/LastMoveFont_16.ttf
                /// </summary>
                public const string LastMoveFont_16_ttf = "Content/Assets/Fonts/LastMoveFont_16.ttf";

                /// <summary>
                /// Content/Assets/Fonts/NumbersClean_24.otf
                /// </summary>
                public const string NumbersClean_24_otf = "Content/Assets/Fonts/NumbersClean_24.otf";

                /// <summary>
                /// Content/Assets/Fonts/NumbersCurrentScore.ttf
                /// </summary>
                public const string NumbersCurrentScore_ttf = "Content/Assets/Fonts/NumbersCurrentScore.ttf";

                /// <summary>
                /// Content/Assets/Fonts/NumbersNormal_16.ttf
                /// </summary>
                public const string NumbersNormal_16_ttf = "Content/Assets/Fonts/NumbersNormal_16.ttf";

                /// <summary>
                /// Content/Assets/Fonts/NumbersTotalScore.ttf
                /// </summary>
                public const string NumbersTotalScore_ttf = "Content/Assets/Fonts/NumbersTotalScore.ttf";

                /// <summary>
                /// Content/Assets/Fonts/NumbersTotalScoreEnd.ttf
                /// </summary>
                public const string NumbersTotalScoreEnd_ttf = "Content/Assets/Fonts/NumbersTotalScoreEnd.ttf";


                /// <summary>
                /// Content.Assets.Fonts constructor
                /// </summary>
                public Fonts()
                {
                }
            }

            /// <summary>
            /// Content.Assets.Level class
            /// </summary>
            public sealed class Level
            {
                /// <summary>
                /// Content/Assets/Level/boxBottom.png
                /// </summary>
                public const string boxBottom_png = "Content/Assets/Level/boxBottom.png";

                /// <summary>
                /// Content/Assets/Level/BoxSlime.png
                /// </summary>
                public const string BoxSlime_png = "Content/Assets/Level/BoxSlime.png";

                /// <summary>
                /// Content/Assets/Level/Connection.png
                /// </summary>
                public const string Connection_png = "Content/Assets/Level/Connection.png";

                /// <summary>
                /// Content/Assets/Level/floor.png
                /// </summary>
                public const string floor_png = "Content/Assets/Level/floor.png";

                /// <summary>
                /// Content/Assets/Level/Floor.spritesheet
                /// </summary>
                public const string Floor_spritesheet = "Content/Assets/Level/Floor.spritesheet";

                /// <summary>
                /// Content/Assets/Level/gem.png
                /// </summary>
                public const string gem_png = "Content/Assets/Level/gem.png";

                /// <summary>
                /// Content/Assets/Level/gemEnd.png
                /// </summary>
                public const string gemEnd_png = "Content/Assets/Level/gemEnd.png";

                /// <summary>
                /// Content/Assets/Level/GemEndSpriteSheet.spritesheet
                /// </summary>
                public const string GemEndSpriteSheet_spritesheet = "Content/Assets/Level/GemEndSpriteSheet.spritesheet";

                /// <summary>
                /// Content/Assets/Level/gemEndTemplate.png
                /// </summary>
                public const string gemEndTemplate_png = "Content/Assets/Level/gemEndTemplate.png";

                /// <summary>
                /// Content/Assets/Level/GemPointer.png
                /// </summary>
                public const string GemPointer_png = "Content/Assets/Level/GemPointer.png";

                /// <summary>
                /// Content/Assets/Level/GemSlime.png
                /// </summary>
                public const string GemSlime_png = "Content/Assets/Level/GemSlime.png";

                /// <summary>
                /// Content/Assets/Level/gemTemplate.png
                /// </summary>
                public const string gemTemplate_png = "Content/Assets/Level/gemTemplate.png";

                /// <summary>
                /// Content/Assets/Level/LevelViewRectangle.png
                /// </summary>
                public const string LevelViewRectangle_png = "Content/Assets/Level/LevelViewRectangle.png";

                /// <summary>
                /// Content/Assets/Level/MovingBox.spritesheet
                /// </summary>
                public const string MovingBox_spritesheet = "Content/Assets/Level/MovingBox.spritesheet";

                /// <summary>
                /// Content/Assets/Level/PressurePlate.png
                /// </summary>
                public const string PressurePlate_png = "Content/Assets/Level/PressurePlate.png";

                /// <summary>
                /// Content/Assets/Level/RemovableWall.png
                /// </summary>
                public const string RemovableWall_png = "Content/Assets/Level/RemovableWall.png";

                /// <summary>
                /// Content/Assets/Level/RemovableWallDoorLeft.png
                /// </summary>
                public const string RemovableWallDoorLeft_png = "Content/Assets/Level/RemovableWallDoorLeft.png";

                /// <summary>
                /// Content/Assets/Level/RemovableWallDoorRight.png
                /// </summary>
                public const string RemovableWallDoorRight_png = "Content/Assets/Level/RemovableWallDoorRight.png";

                /// <summary>
                /// Content/Assets/Level/RemovableWallFloor.png
                /// </summary>
                public const string RemovableWallFloor_png = "Content/Assets/Level/RemovableWallFloor.png";

                /// <summary>
                /// Content/Assets/Level/Slime.png
                /// </summary>
                public const string Slime_png = "Content/Assets/Level/Slime.png";

                /// <summary>
                /// Content/Assets/Level/Switch.spritesheet
                /// </summary>
                public const string Switch_spritesheet = "Content/Assets/Level/Switch.spritesheet";

                /// <summary>
                /// Content/Assets/Level/Wall.spritesheet
                /// </summary>
                public const string Wall_spritesheet = "Content/Assets/Level/Wall.spritesheet";


                /// <summary>
                /// Content.Assets.Level constructor
                /// </summary>
                public Level()
                {
                }

                /// <summary>
                /// Content.Assets.Level.Crack class
                /// </summary>
                public sealed class Crack
                {
                    /// <summary>
                    /// Content/Assets/Level/Crack/Crack.spritesheet
                    /// </summary>
                    public const string Crack_spritesheet = "Content/Assets/Level/Crack/Crack.spritesheet";

                    /// <summary>
                    /// Content/Assets/Level/Crack/Crack.spritesheet.winfo~HEAD
                    /// </summary>
                    public const string Crack_spritesheet_winfo_HEAD = "Content/Assets/Level/Crack/Crack.spritesheet.winfo~HEAD";

                    /// <summary>
                    /// Content/Assets/Level/Crack/Crack.spritesheet.winfo~RalvarexAndroidApkTest
                    /// </summary>
                    public const string Crack_spritesheet_winfo_RalvarexAndroidApkTest = "Content/Assets/Level/Crack/Crack.spritesheet.winfo~RalvarexAndroidApkTest";


                    /// <summary>
                    /// Content.Assets.Level.Crack constructor
                    /// </summary>
                    public Crack()
                    {
                    }

                    /// <summary>
                    /// Content/Assets/Level/Crack/Crack.spritesheet texture names.
                    /// </summary>
                    public struct Crack_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "crack1"
                        /// </summary>
                        public const string crack1 = "crack1";

                        /// <summary>
                        /// Texture "crack2"
                        /// </summary>
                        public const string crack2 = "crack2";

                        /// <summary>
                        /// Texture "crack3"
                        /// </summary>
                        public const string crack3 = "crack3";

                        /// <summary>
                        /// Texture "crack4"
                        /// </summary>
                        public const string crack4 = "crack4";
                    }
                }

                /// <summary>
                /// Content.Assets.Level.newItemTest class
                /// </summary>
                public sealed class newItemTest
                {
                    /// <summary>
                    /// Content/Assets/Level/newItemTest/ChangeEndLayer1.png
                    /// </summary>
                    public const string ChangeEndLayer1_png = "Content/Assets/Level/newItemTest/ChangeEndLayer1.png";

                    /// <summary>
                    /// Content/Assets/Level/newItemTest/ChangeEndLayer2.png
                    /// </summary>
                    public const string ChangeEndLayer2_png = "Content/Assets/Level/newItemTest/ChangeEndLayer2.png";


                    /// <summary>
                    /// Content.Assets.Level.newItemTest constructor
                    /// </summary>
                    public newItemTest()
                    {
                    }
                }

                /// <summary>
                /// Content.Assets.Level.Teleport class
                /// </summary>
                public sealed class Teleport
                {
                    /// <summary>
                    /// Content/Assets/Level/Teleport/activeBackground.png
                    /// </summary>
                    public const string activeBackground_png = "Content/Assets/Level/Teleport/activeBackground.png";

                    /// <summary>
                    /// Content/Assets/Level/Teleport/activeBackground.png.winfo~HEAD
                    /// </summary>
                    public const string activeBackground_png_winfo_HEAD = "Content/Assets/Level/Teleport/activeBackground.png.winfo~HEAD";

                    /// <summary>
                    /// Content/Assets/Level/Teleport/activeBackground.png.winfo~RalvarexAndroidApkTest
                    /// </summary>
                    public const string activeBackground_png_winfo_RalvarexAndroidApkTest = "Content/Assets/Level/Teleport/activeBackground.png.winfo~RalvarexAndroidApkTest";

                    /// <summary>
                    /// Content/Assets/Level/Teleport/border.png
                    /// </summary>
                    public const string border_png = "Content/Assets/Level/Teleport/border.png";

                    /// <summary>
                    /// Content/Assets/Level/Teleport/lights.png
                    /// </summary>
                    public const string lights_png = "Content/Assets/Level/Teleport/lights.png";

                    /// <summary>
                    /// Content/Assets/Level/Teleport/teleportBottom.png
                    /// </summary>
                    public const string teleportBottom_png = "Content/Assets/Level/Teleport/teleportBottom.png";

                    /// <summary>
                    /// Content/Assets/Level/Teleport/teleportLeft.png
                    /// </summary>
                    public const string teleportLeft_png = "Content/Assets/Level/Teleport/teleportLeft.png";

                    /// <summary>
                    /// Content/Assets/Level/Teleport/teleportMain.png
                    /// </summary>
                    public const string teleportMain_png = "Content/Assets/Level/Teleport/teleportMain.png";

                    /// <summary>
                    /// Content/Assets/Level/Teleport/teleportRight.png
                    /// </summary>
                    public const string teleportRight_png = "Content/Assets/Level/Teleport/teleportRight.png";

                    /// <summary>
                    /// Content/Assets/Level/Teleport/teleportTop.png
                    /// </summary>
                    public const string teleportTop_png = "Content/Assets/Level/Teleport/teleportTop.png";

                    /// <summary>
                    /// Content/Assets/Level/Teleport/MyMaterial.wmat
                    /// </summary>
                    public const string MyMaterial = "Content/Assets/Level/Teleport/MyMaterial.wmat";


                    /// <summary>
                    /// Content.Assets.Level.Teleport constructor
                    /// </summary>
                    public Teleport()
                    {
                    }

                    /// <summary>
                    /// Content.Assets.Level.Teleport.TeleportIconParts class
                    /// </summary>
                    public sealed class TeleportIconParts
                    {
                        /// <summary>
                        /// Content/Assets/Level/Teleport/TeleportIconParts/bottom.png
                        /// </summary>
                        public const string bottom_png = "Content/Assets/Level/Teleport/TeleportIconParts/bottom.png";

                        /// <summary>
                        /// Content/Assets/Level/Teleport/TeleportIconParts/left.png
                        /// </summary>
                        public const string left_png = "Content/Assets/Level/Teleport/TeleportIconParts/left.png";

                        /// <summary>
                        /// Content/Assets/Level/Teleport/TeleportIconParts/right.png
                        /// </summary>
                        public const string right_png = "Content/Assets/Level/Teleport/TeleportIconParts/right.png";

                        /// <summary>
                        /// Content/Assets/Level/Teleport/TeleportIconParts/top.png
                        /// </summary>
                        public const string top_png = "Content/Assets/Level/Teleport/TeleportIconParts/top.png";


                        /// <summary>
                        /// Content.Assets.Level.Teleport.TeleportIconParts constructor
                        /// </summary>
                        public TeleportIconParts()
                        {
                        }
                    }
                }

                /// <summary>
                /// Content/Assets/Level/Floor.spritesheet texture names.
                /// </summary>
                public struct Floor_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "floor0"
                    /// </summary>
                    public const string floor0 = "floor0";

                    /// <summary>
                    /// Texture "floor1"
                    /// </summary>
                    public const string floor1 = "floor1";
                }

                /// <summary>
                /// Content/Assets/Level/GemEndSpriteSheet.spritesheet texture names.
                /// </summary>
                public struct GemEndSpriteSheet_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "gemEnd"
                    /// </summary>
                    public const string gemEnd = "gemEnd";

                    /// <summary>
                    /// Texture "gemEndCompleted0"
                    /// </summary>
                    public const string gemEndCompleted0 = "gemEndCompleted0";

                    /// <summary>
                    /// Texture "gemEndCompleted1"
                    /// </summary>
                    public const string gemEndCompleted1 = "gemEndCompleted1";

                    /// <summary>
                    /// Texture "gemEndCompleted2"
                    /// </summary>
                    public const string gemEndCompleted2 = "gemEndCompleted2";

                    /// <summary>
                    /// Texture "gemEndCompleted3"
                    /// </summary>
                    public const string gemEndCompleted3 = "gemEndCompleted3";

                    /// <summary>
                    /// Texture "gemEndCompleted4"
                    /// </summary>
                    public const string gemEndCompleted4 = "gemEndCompleted4";

                    /// <summary>
                    /// Texture "gemEndCompleted5"
                    /// </summary>
                    public const string gemEndCompleted5 = "gemEndCompleted5";

                    /// <summary>
                    /// Texture "gemEndCompleted6"
                    /// </summary>
                    public const string gemEndCompleted6 = "gemEndCompleted6";

                    /// <summary>
                    /// Texture "gemEndCompleted7"
                    /// </summary>
                    public const string gemEndCompleted7 = "gemEndCompleted7";

                    /// <summary>
                    /// Texture "gemEndCompleted8"
                    /// </summary>
                    public const string gemEndCompleted8 = "gemEndCompleted8";

                    /// <summary>
                    /// Texture "gemEndCompleted9"
                    /// </summary>
                    public const string gemEndCompleted9 = "gemEndCompleted9";

                    /// <summary>
                    /// Texture "gemEndCompleted10"
                    /// </summary>
                    public const string gemEndCompleted10 = "gemEndCompleted10";

                    /// <summary>
                    /// Texture "gemEndCompleted11"
                    /// </summary>
                    public const string gemEndCompleted11 = "gemEndCompleted11";

                    /// <summary>
                    /// Texture "gemEndCompleted12"
                    /// </summary>
                    public const string gemEndCompleted12 = "gemEndCompleted12";

                    /// <summary>
                    /// Texture "gemEndCompleted13"
                    /// </summary>
                    public const string gemEndCompleted13 = "gemEndCompleted13";

                    /// <summary>
                    /// Texture "gemEndCompleted14"
                    /// </summary>
                    public const string gemEndCompleted14 = "gemEndCompleted14";

                    /// <summary>
                    /// Texture "gemEndCompleted15"
                    /// </summary>
                    public const string gemEndCompleted15 = "gemEndCompleted15";
                }

                /// <summary>
                /// Content/Assets/Level/MovingBox.spritesheet texture names.
                /// </summary>
                public struct MovingBox_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "box1"
                    /// </summary>
                    public const string box1 = "box1";

                    /// <summary>
                    /// Texture "box2"
                    /// </summary>
                    public const string box2 = "box2";

                    /// <summary>
                    /// Texture "box3"
                    /// </summary>
                    public const string box3 = "box3";

                    /// <summary>
                    /// Texture "box4"
                    /// </summary>
                    public const string box4 = "box4";
                }

                /// <summary>
                /// Content/Assets/Level/Switch.spritesheet texture names.
                /// </summary>
                public struct Switch_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "Switch1"
                    /// </summary>
                    public const string Switch1 = "Switch1";

                    /// <summary>
                    /// Texture "Switch2"
                    /// </summary>
                    public const string Switch2 = "Switch2";
                }

                /// <summary>
                /// Content/Assets/Level/Wall.spritesheet texture names.
                /// </summary>
                public struct Wall_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "wall1"
                    /// </summary>
                    public const string wall1 = "wall1";

                    /// <summary>
                    /// Texture "wall2"
                    /// </summary>
                    public const string wall2 = "wall2";
                }
            }

            /// <summary>
            /// Content.Assets.Sounds class
            /// </summary>
            public sealed class Sounds
            {
                /// <summary>
                /// Content.Assets.Sounds constructor
                /// </summary>
                public Sounds()
                {
                }

                /// <summary>
                /// Content.Assets.Sounds.Effects class
                /// </summary>
                public sealed class Effects
                {
                    /// <summary>
                    /// Content/Assets/Sounds/Effects/Chain.wav
                    /// </summary>
                    public const string Chain_wav = "Content/Assets/Sounds/Effects/Chain.wav";

                    /// <summary>
                    /// Content/Assets/Sounds/Effects/freeSound_218115__sampleauthor__switch-on-livingroom.wav
                    /// </summary>
                    public const string freeSound_218115__mastersdisaster__switch_on_livingroom_wav = "Content/Assets/Sounds/Effects/freeSound_218115__sampleauthor__switch-on-livingroom.wav";

                    /// <summary>
                    /// Content/Assets/Sounds/Effects/GemTeleportLowerAmplitude.wav
                    /// </summary>
                    public const string GemTeleportLowerAmplitude_wav = "Content/Assets/Sounds/Effects/GemTeleportLowerAmplitude.wav";

                    /// <summary>
                    /// Content/Assets/Sounds/Effects/ItemClick.wav
                    /// </summary>
                    public const string ItemClick_wav = "Content/Assets/Sounds/Effects/ItemClick.wav";

                    /// <summary>
                    /// Content/Assets/Sounds/Effects/LevelEndGemSound.wav
                    /// </summary>
                    public const string LevelEndGemSound_wav = "Content/Assets/Sounds/Effects/LevelEndGemSound.wav";

                    /// <summary>
                    /// Content/Assets/Sounds/Effects/LevelEndSound.wav
                    /// </summary>
                    public const string LevelEndSound_wav = "Content/Assets/Sounds/Effects/LevelEndSound.wav";

                    /// <summary>
                    /// Content/Assets/Sounds/Effects/NFF-click-switch.wav
                    /// </summary>
                    public const string NFF_click_switch_wav = "Content/Assets/Sounds/Effects/NFF-click-switch.wav";

                    /// <summary>
                    /// Content/Assets/Sounds/Effects/NFF-moving-block.wav
                    /// </summary>
                    public const string NFF_moving_block_wav = "Content/Assets/Sounds/Effects/NFF-moving-block.wav";

                    /// <summary>
                    /// Content/Assets/Sounds/Effects/slide.wav
                    /// </summary>
                    public const string slide_wav = "Content/Assets/Sounds/Effects/slide.wav";

                    /// <summary>
                    /// Content/Assets/Sounds/Effects/SwitchOn.wav
                    /// </summary>
                    public const string SwitchOn_wav = "Content/Assets/Sounds/Effects/SwitchOn.wav";

                    /// <summary>
                    /// Content/Assets/Sounds/Effects/zapsplat_impact_rock_small_hit_solid_ground_005_11182.wav
                    /// </summary>
                    public const string zapsplat_impact_rock_small_hit_solid_ground_005_11182_wav = "Content/Assets/Sounds/Effects/zapsplat_impact_rock_small_hit_solid_ground_005_11182.wav";

                    /// <summary>
                    /// Content/Assets/Sounds/Effects/zapsplat_multimedia_button_click_003.wav
                    /// </summary>
                    public const string zapsplat_multimedia_button_click_003_wav = "Content/Assets/Sounds/Effects/zapsplat_multimedia_button_click_003.wav";


                    /// <summary>
                    /// Content.Assets.Sounds.Effects constructor
                    /// </summary>
                    public Effects()
                    {
                    }
                }

                /// <summary>
                /// Content.Assets.Sounds.Soundtrack class
                /// </summary>
                public sealed class Soundtrack
                {
                    /// <summary>
                    /// Content/Assets/Sounds/Soundtrack/SoundtrackCombined.mp3
                    /// </summary>
                    public const string SoundtrackCombined_mp3 = "Content/Assets/Sounds/Soundtrack/SoundtrackCombined.mp3";


                    /// <summary>
                    /// Content.Assets.Sounds.Soundtrack constructor
                    /// </summary>
                    public Soundtrack()
                    {
                    }
                }
            }

            /// <summary>
            /// Content.Assets.UI class
            /// </summary>
            public sealed class UI
            {
                /// <summary>
                /// Content/Assets/UI/Arrow.spritesheet
                /// </summary>
                public const string Arrow_spritesheet = "Content/Assets/UI/Arrow.spritesheet";

                /// <summary>
                /// Content/Assets/UI/ArrowLeft.png
                /// </summary>
                public const string ArrowLeft_png = "Content/Assets/UI/ArrowLeft.png";

                /// <summary>
                /// Content/Assets/UI/ArrowRight.png
                /// </summary>
                public const string ArrowRight_png = "Content/Assets/UI/ArrowRight.png";

                /// <summary>
                /// Content/Assets/UI/BackButton.png
                /// </summary>
                public const string BackButton_png = "Content/Assets/UI/BackButton.png";

                /// <summary>
                /// Content/Assets/UI/BackButton.spritesheet
                /// </summary>
                public const string BackButton_spritesheet = "Content/Assets/UI/BackButton.spritesheet";

                /// <summary>
                /// Content/Assets/UI/BackgroundNew.png
                /// </summary>
                public const string BackgroundNew_png = "Content/Assets/UI/BackgroundNew.png";

                /// <summary>
                /// Content/Assets/UI/EndGemMiddle.png
                /// </summary>
                public const string EndGemMiddle_png = "Content/Assets/UI/EndGemMiddle.png";

                /// <summary>
                /// Content/Assets/UI/EndGemSide.png
                /// </summary>
                public const string EndGemSide_png = "Content/Assets/UI/EndGemSide.png";

                /// <summary>
                /// Content/Assets/UI/EndMenuButtons.spritesheet
                /// </summary>
                public const string EndMenuButtons_spritesheet = "Content/Assets/UI/EndMenuButtons.spritesheet";

                /// <summary>
                /// Content/Assets/UI/EndMenuPanel.png
                /// </summary>
                public const string EndMenuPanel_png = "Content/Assets/UI/EndMenuPanel.png";

                /// <summary>
                /// Content/Assets/UI/EndRestartButton.png
                /// </summary>
                public const string EndRestartButton_png = "Content/Assets/UI/EndRestartButton.png";

                /// <summary>
                /// Content/Assets/UI/inDevelopment.png
                /// </summary>
                public const string inDevelopment_png = "Content/Assets/UI/inDevelopment.png";

                /// <summary>
                /// Content/Assets/UI/LevelGemHole.png
                /// </summary>
                public const string LevelGemHole_png = "Content/Assets/UI/LevelGemHole.png";

                /// <summary>
                /// Content/Assets/UI/LevelItem.spritesheet
                /// </summary>
                public const string LevelItem_spritesheet = "Content/Assets/UI/LevelItem.spritesheet";

                /// <summary>
                /// Content/Assets/UI/LevelItemLock.png
                /// </summary>
                public const string LevelItemLock_png = "Content/Assets/UI/LevelItemLock.png";

                /// <summary>
                /// Content/Assets/UI/LevelPanel.png
                /// </summary>
                public const string LevelPanel_png = "Content/Assets/UI/LevelPanel.png";

                /// <summary>
                /// Content/Assets/UI/LevelSelectionPanel.png
                /// </summary>
                public const string LevelSelectionPanel_png = "Content/Assets/UI/LevelSelectionPanel.png";

                /// <summary>
                /// Content/Assets/UI/LevelsPanel.png
                /// </summary>
                public const string LevelsPanel_png = "Content/Assets/UI/LevelsPanel.png";

                /// <summary>
                /// Content/Assets/UI/LoadingText.spritesheet
                /// </summary>
                public const string LoadingText_spritesheet = "Content/Assets/UI/LoadingText.spritesheet";

                /// <summary>
                /// Content/Assets/UI/MainMenuButtons.spritesheet
                /// </summary>
                public const string MainMenuButtons_spritesheet = "Content/Assets/UI/MainMenuButtons.spritesheet";

                /// <summary>
                /// Content/Assets/UI/MainTopMenu2.png
                /// </summary>
                public const string MainTopMenu2_png = "Content/Assets/UI/MainTopMenu2.png";

                /// <summary>
                /// Content/Assets/UI/MenuButton.png
                /// </summary>
                public const string MenuButton_png = "Content/Assets/UI/MenuButton.png";

                /// <summary>
                /// Content/Assets/UI/MenuButton.spritesheet
                /// </summary>
                public const string MenuButton_spritesheet = "Content/Assets/UI/MenuButton.spritesheet";

                /// <summary>
                /// Content/Assets/UI/MenuPanel.png
                /// </summary>
                public const string MenuPanel_png = "Content/Assets/UI/MenuPanel.png";

                /// <summary>
                /// Content/Assets/UI/MovesCountIcon.png
                /// </summary>
                public const string MovesCountIcon_png = "Content/Assets/UI/MovesCountIcon.png";

                /// <summary>
                /// Content/Assets/UI/Overlay.png
                /// </summary>
                public const string Overlay_png = "Content/Assets/UI/Overlay.png";

                /// <summary>
                /// Content/Assets/UI/PackRibbons.spritesheet
                /// </summary>
                public const string PackRibbons_spritesheet = "Content/Assets/UI/PackRibbons.spritesheet";

                /// <summary>
                /// Content/Assets/UI/Particle.png
                /// </summary>
                public const string Particle_png = "Content/Assets/UI/Particle.png";

                /// <summary>
                /// Content/Assets/UI/PauseMenuButtons.spritesheet
                /// </summary>
                public const string PauseMenuButtons_spritesheet = "Content/Assets/UI/PauseMenuButtons.spritesheet";

                /// <summary>
                /// Content/Assets/UI/PauseMenuPanel.png
                /// </summary>
                public const string PauseMenuPanel_png = "Content/Assets/UI/PauseMenuPanel.png";

                /// <summary>
                /// Content/Assets/UI/PlayButton.spritesheet
                /// </summary>
                public const string PlayButton_spritesheet = "Content/Assets/UI/PlayButton.spritesheet";

                /// <summary>
                /// Content/Assets/UI/RateUsRibbon.png
                /// </summary>
                public const string RateUsRibbon_png = "Content/Assets/UI/RateUsRibbon.png";

                /// <summary>
                /// Content/Assets/UI/RateUsRibbon.spritesheet
                /// </summary>
                public const string RateUsRibbon_spritesheet = "Content/Assets/UI/RateUsRibbon.spritesheet";

                /// <summary>
                /// Content/Assets/UI/SettingsButtons.spritesheet
                /// </summary>
                public const string SettingsButtons_spritesheet = "Content/Assets/UI/SettingsButtons.spritesheet";

                /// <summary>
                /// Content/Assets/UI/tipMainMenu.png
                /// </summary>
                public const string tipMainMenu_png = "Content/Assets/UI/tipMainMenu.png";

                /// <summary>
                /// Content/Assets/UI/TipSS.spritesheet
                /// </summary>
                public const string TipSS_spritesheet = "Content/Assets/UI/TipSS.spritesheet";

                /// <summary>
                /// Content/Assets/UI/Title.png
                /// </summary>
                public const string Title_png = "Content/Assets/UI/Title.png";

                /// <summary>
                /// Content/Assets/UI/watchAd.png
                /// </summary>
                public const string watchAd_png = "Content/Assets/UI/watchAd.png";

                /// <summary>
                /// Content/Assets/UI/ZoomButton.spritesheet
                /// </summary>
                public const string ZoomButton_spritesheet = "Content/Assets/UI/ZoomButton.spritesheet";


                /// <summary>
                /// Content.Assets.UI constructor
                /// </summary>
                public UI()
                {
                }

                /// <summary>
                /// Content.Assets.UI.Comments class
                /// </summary>
                public sealed class Comments
                {
                    /// <summary>
                    /// Content/Assets/UI/Comments/commentTest.png
                    /// </summary>
                    public const string commentTest_png = "Content/Assets/UI/Comments/commentTest.png";


                    /// <summary>
                    /// Content.Assets.UI.Comments constructor
                    /// </summary>
                    public Comments()
                    {
                    }
                }

                /// <summary>
                /// Content.Assets.UI.Credits class
                /// </summary>
                public sealed class Credits
                {
                    /// <summary>
                    /// Content/Assets/UI/Credits/Artist.png
                    /// </summary>
                    public const string Artist_png = "Content/Assets/UI/Credits/Artist.png";

                    /// <summary>
                    /// Content/Assets/UI/Credits/GameDesigner.png
                    /// </summary>
                    public const string GameDesigner_png = "Content/Assets/UI/Credits/GameDesigner.png";

                    /// <summary>
                    /// Content/Assets/UI/Credits/Music.png
                    /// </summary>
                    public const string Music_png = "Content/Assets/UI/Credits/Music.png";

                    /// <summary>
                    /// Content/Assets/UI/Credits/Programmer.png
                    /// </summary>
                    public const string Programmer_png = "Content/Assets/UI/Credits/Programmer.png";

                    /// <summary>
                    /// Content/Assets/UI/Credits/ProjectManager.png
                    /// </summary>
                    public const string ProjectManager_png = "Content/Assets/UI/Credits/ProjectManager.png";

                    /// <summary>
                    /// Content/Assets/UI/Credits/SpecialThanks.png
                    /// </summary>
                    public const string SpecialThanks_png = "Content/Assets/UI/Credits/SpecialThanks.png";


                    /// <summary>
                    /// Content.Assets.UI.Credits constructor
                    /// </summary>
                    public Credits()
                    {
                    }
                }

                /// <summary>
                /// Content.Assets.UI.EndMenu class
                /// </summary>
                public sealed class EndMenu
                {
                    /// <summary>
                    /// Content/Assets/UI/EndMenu/EndGem.png
                    /// </summary>
                    public const string EndGem_png = "Content/Assets/UI/EndMenu/EndGem.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/EndGem.png.winfo~HEAD
                    /// </summary>
                    public const string EndGem_png_winfo_HEAD = "Content/Assets/UI/EndMenu/EndGem.png.winfo~HEAD";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/EndGem.png.winfo~RalvarexAndroidApkTest
                    /// </summary>
                    public const string EndGem_png_winfo_RalvarexAndroidApkTest = "Content/Assets/UI/EndMenu/EndGem.png.winfo~RalvarexAndroidApkTest";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/endScreen.png
                    /// </summary>
                    public const string endScreen_png = "Content/Assets/UI/EndMenu/endScreen.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/endScreenAnimationPart1.png
                    /// </summary>
                    public const string endScreenAnimationPart1_png = "Content/Assets/UI/EndMenu/endScreenAnimationPart1.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/endScreenAnimationPart2.png
                    /// </summary>
                    public const string endScreenAnimationPart2_png = "Content/Assets/UI/EndMenu/endScreenAnimationPart2.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/fullGem.png
                    /// </summary>
                    public const string fullGem_png = "Content/Assets/UI/EndMenu/fullGem.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/fullTemplate.png
                    /// </summary>
                    public const string fullTemplate_png = "Content/Assets/UI/EndMenu/fullTemplate.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/gemPart1.png
                    /// </summary>
                    public const string gemPart1_png = "Content/Assets/UI/EndMenu/gemPart1.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/gemPart2.png
                    /// </summary>
                    public const string gemPart2_png = "Content/Assets/UI/EndMenu/gemPart2.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/leftGemPart.png
                    /// </summary>
                    public const string leftGemPart_png = "Content/Assets/UI/EndMenu/leftGemPart.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/leftPartTemplate.png
                    /// </summary>
                    public const string leftPartTemplate_png = "Content/Assets/UI/EndMenu/leftPartTemplate.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/rightGemPart.png
                    /// </summary>
                    public const string rightGemPart_png = "Content/Assets/UI/EndMenu/rightGemPart.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/rightPartTemplate.png
                    /// </summary>
                    public const string rightPartTemplate_png = "Content/Assets/UI/EndMenu/rightPartTemplate.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/waterAnimation.png
                    /// </summary>
                    public const string waterAnimation_png = "Content/Assets/UI/EndMenu/waterAnimation.png";

                    /// <summary>
                    /// Content/Assets/UI/EndMenu/waterAnimationWhite.png
                    /// </summary>
                    public const string waterAnimationWhite_png = "Content/Assets/UI/EndMenu/waterAnimationWhite.png";


                    /// <summary>
                    /// Content.Assets.UI.EndMenu constructor
                    /// </summary>
                    public EndMenu()
                    {
                    }
                }

                /// <summary>
                /// Content.Assets.UI.LevelScene class
                /// </summary>
                public sealed class LevelScene
                {
                    /// <summary>
                    /// Content/Assets/UI/LevelScene/ActiveGemBase.png
                    /// </summary>
                    public const string ActiveGemBase_png = "Content/Assets/UI/LevelScene/ActiveGemBase.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelScene/ActiveGemSubpanel.png
                    /// </summary>
                    public const string ActiveGemSubpanel_png = "Content/Assets/UI/LevelScene/ActiveGemSubpanel.png";


                    /// <summary>
                    /// Content.Assets.UI.LevelScene constructor
                    /// </summary>
                    public LevelScene()
                    {
                    }
                }

                /// <summary>
                /// Content.Assets.UI.LevelSelectionScreen class
                /// </summary>
                public sealed class LevelSelectionScreen
                {
                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/Chain.png
                    /// </summary>
                    public const string Chain_png = "Content/Assets/UI/LevelSelectionScreen/Chain.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/completedGem.png
                    /// </summary>
                    public const string completedGem_png = "Content/Assets/UI/LevelSelectionScreen/completedGem.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/eyeGlow.png
                    /// </summary>
                    public const string eyeGlow_png = "Content/Assets/UI/LevelSelectionScreen/eyeGlow.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/Pack2Text.png
                    /// </summary>
                    public const string Pack2Text_png = "Content/Assets/UI/LevelSelectionScreen/Pack2Text.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/Pack3Text.png
                    /// </summary>
                    public const string Pack3Text_png = "Content/Assets/UI/LevelSelectionScreen/Pack3Text.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/PerfectScoresShading.png
                    /// </summary>
                    public const string PerfectScoresShading_png = "Content/Assets/UI/LevelSelectionScreen/PerfectScoresShading.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/PerfectScoresTemplate.png
                    /// </summary>
                    public const string PerfectScoresTemplate_png = "Content/Assets/UI/LevelSelectionScreen/PerfectScoresTemplate.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/skullArea.png
                    /// </summary>
                    public const string skullArea_png = "Content/Assets/UI/LevelSelectionScreen/skullArea.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/skullAreaBlurTest.png
                    /// </summary>
                    public const string skullAreaBlurTest_png = "Content/Assets/UI/LevelSelectionScreen/skullAreaBlurTest.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/skullAreaTest.png
                    /// </summary>
                    public const string skullAreaTest_png = "Content/Assets/UI/LevelSelectionScreen/skullAreaTest.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/topMenu.png
                    /// </summary>
                    public const string topMenu_png = "Content/Assets/UI/LevelSelectionScreen/topMenu.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/topMenu.png.winfo~HEAD
                    /// </summary>
                    public const string topMenu_png_winfo_HEAD = "Content/Assets/UI/LevelSelectionScreen/topMenu.png.winfo~HEAD";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/topMenu.png.winfo~RalvarexAndroidApkTest
                    /// </summary>
                    public const string topMenu_png_winfo_RalvarexAndroidApkTest = "Content/Assets/UI/LevelSelectionScreen/topMenu.png.winfo~RalvarexAndroidApkTest";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/topMenuBG.png
                    /// </summary>
                    public const string topMenuBG_png = "Content/Assets/UI/LevelSelectionScreen/topMenuBG.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/topMenuProgressBar.png
                    /// </summary>
                    public const string topMenuProgressBar_png = "Content/Assets/UI/LevelSelectionScreen/topMenuProgressBar.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/topMenuProgressBar1px.png
                    /// </summary>
                    public const string topMenuProgressBar1px_png = "Content/Assets/UI/LevelSelectionScreen/topMenuProgressBar1px.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/topMenuProgressBarTransparent1px.png
                    /// </summary>
                    public const string topMenuProgressBarTransparent1px_png = "Content/Assets/UI/LevelSelectionScreen/topMenuProgressBarTransparent1px.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/topMenuProgressBarWhite1px.png
                    /// </summary>
                    public const string topMenuProgressBarWhite1px_png = "Content/Assets/UI/LevelSelectionScreen/topMenuProgressBarWhite1px.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/unCompletedGem.png
                    /// </summary>
                    public const string unCompletedGem_png = "Content/Assets/UI/LevelSelectionScreen/unCompletedGem.png";

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/UnlockButton.spritesheet
                    /// </summary>
                    public const string UnlockButton_spritesheet = "Content/Assets/UI/LevelSelectionScreen/UnlockButton.spritesheet";


                    /// <summary>
                    /// Content.Assets.UI.LevelSelectionScreen constructor
                    /// </summary>
                    public LevelSelectionScreen()
                    {
                    }

                    /// <summary>
                    /// Content/Assets/UI/LevelSelectionScreen/UnlockButton.spritesheet texture names.
                    /// </summary>
                    public struct UnlockButton_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "unClickedButton"
                        /// </summary>
                        public const string unClickedButton = "unClickedButton";

                        /// <summary>
                        /// Texture "clickedButton"
                        /// </summary>
                        public const string clickedButton = "clickedButton";
                    }
                }

                /// <summary>
                /// Content.Assets.UI.Numbers class
                /// </summary>
                public sealed class Numbers
                {
                    /// <summary>
                    /// Content/Assets/UI/Numbers/0.png
                    /// </summary>
                    public const string _0_png = "Content/Assets/UI/Numbers/0.png";

                    /// <summary>
                    /// Content/Assets/UI/Numbers/1.png
                    /// </summary>
                    public const string _1_png = "Content/Assets/UI/Numbers/1.png";

                    /// <summary>
                    /// Content/Assets/UI/Numbers/2.png
                    /// </summary>
                    public const string _2_png = "Content/Assets/UI/Numbers/2.png";

                    /// <summary>
                    /// Content/Assets/UI/Numbers/3.png
                    /// </summary>
                    public const string _3_png = "Content/Assets/UI/Numbers/3.png";

                    /// <summary>
                    /// Content/Assets/UI/Numbers/4.png
                    /// </summary>
                    public const string _4_png = "Content/Assets/UI/Numbers/4.png";

                    /// <summary>
                    /// Content/Assets/UI/Numbers/5.png
                    /// </summary>
                    public const string _5_png = "Content/Assets/UI/Numbers/5.png";

                    /// <summary>
                    /// Content/Assets/UI/Numbers/6.png
                    /// </summary>
                    public const string _6_png = "Content/Assets/UI/Numbers/6.png";

                    /// <summary>
                    /// Content/Assets/UI/Numbers/7.png
                    /// </summary>
                    public const string _7_png = "Content/Assets/UI/Numbers/7.png";

                    /// <summary>
                    /// Content/Assets/UI/Numbers/8.png
                    /// </summary>
                    public const string _8_png = "Content/Assets/UI/Numbers/8.png";

                    /// <summary>
                    /// Content/Assets/UI/Numbers/9.png
                    /// </summary>
                    public const string _9_png = "Content/Assets/UI/Numbers/9.png";

                    /// <summary>
                    /// Content/Assets/UI/Numbers/slash.png
                    /// </summary>
                    public const string slash_png = "Content/Assets/UI/Numbers/slash.png";


                    /// <summary>
                    /// Content.Assets.UI.Numbers constructor
                    /// </summary>
                    public Numbers()
                    {
                    }
                }

                /// <summary>
                /// Content.Assets.UI.OutOfEnergyScreen class
                /// </summary>
                public sealed class OutOfEnergyScreen
                {
                    /// <summary>
                    /// Content/Assets/UI/OutOfEnergyScreen/Buttons.spritesheet
                    /// </summary>
                    public const string Buttons_spritesheet = "Content/Assets/UI/OutOfEnergyScreen/Buttons.spritesheet";

                    /// <summary>
                    /// Content/Assets/UI/OutOfEnergyScreen/OutOfEnergyPanel.png
                    /// </summary>
                    public const string OutOfEnergyPanel_png = "Content/Assets/UI/OutOfEnergyScreen/OutOfEnergyPanel.png";


                    /// <summary>
                    /// Content.Assets.UI.OutOfEnergyScreen constructor
                    /// </summary>
                    public OutOfEnergyScreen()
                    {
                    }

                    /// <summary>
                    /// Content/Assets/UI/OutOfEnergyScreen/Buttons.spritesheet texture names.
                    /// </summary>
                    public struct Buttons_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "StoreButton"
                        /// </summary>
                        public const string StoreButton = "StoreButton";

                        /// <summary>
                        /// Texture "StoreButtonPressed"
                        /// </summary>
                        public const string StoreButtonPressed = "StoreButtonPressed";

                        /// <summary>
                        /// Texture "WatchVideoButton"
                        /// </summary>
                        public const string WatchVideoButton = "WatchVideoButton";

                        /// <summary>
                        /// Texture "WatchVideoButtonPressed"
                        /// </summary>
                        public const string WatchVideoButtonPressed = "WatchVideoButtonPressed";

                        /// <summary>
                        /// Texture "NotAvailableButton"
                        /// </summary>
                        public const string NotAvailableButton = "NotAvailableButton";
                    }
                }

                /// <summary>
                /// Content.Assets.UI.PopUps class
                /// </summary>
                public sealed class PopUps
                {
                    /// <summary>
                    /// Content/Assets/UI/PopUps/error.png
                    /// </summary>
                    public const string error_png = "Content/Assets/UI/PopUps/error.png";

                    /// <summary>
                    /// Content/Assets/UI/PopUps/success.png
                    /// </summary>
                    public const string success_png = "Content/Assets/UI/PopUps/success.png";


                    /// <summary>
                    /// Content.Assets.UI.PopUps constructor
                    /// </summary>
                    public PopUps()
                    {
                    }
                }

                /// <summary>
                /// Content.Assets.UI.RateScreen class
                /// </summary>
                public sealed class RateScreen
                {
                    /// <summary>
                    /// Content/Assets/UI/RateScreen/RatePanel.png
                    /// </summary>
                    public const string RatePanel_png = "Content/Assets/UI/RateScreen/RatePanel.png";

                    /// <summary>
                    /// Content/Assets/UI/RateScreen/SpriteSheet.spritesheet
                    /// </summary>
                    public const string SpriteSheet_spritesheet = "Content/Assets/UI/RateScreen/SpriteSheet.spritesheet";


                    /// <summary>
                    /// Content.Assets.UI.RateScreen constructor
                    /// </summary>
                    public RateScreen()
                    {
                    }

                    /// <summary>
                    /// Content/Assets/UI/RateScreen/SpriteSheet.spritesheet texture names.
                    /// </summary>
                    public struct SpriteSheet_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "Later"
                        /// </summary>
                        public const string Later = "Later";

                        /// <summary>
                        /// Texture "LaterPressed"
                        /// </summary>
                        public const string LaterPressed = "LaterPressed";

                        /// <summary>
                        /// Texture "No"
                        /// </summary>
                        public const string No = "No";

                        /// <summary>
                        /// Texture "NoPressed"
                        /// </summary>
                        public const string NoPressed = "NoPressed";

                        /// <summary>
                        /// Texture "Ratenow"
                        /// </summary>
                        public const string Ratenow = "Ratenow";

                        /// <summary>
                        /// Texture "RatenowPressed"
                        /// </summary>
                        public const string RatenowPressed = "RatenowPressed";
                    }
                }

                /// <summary>
                /// Content.Assets.UI.StoreScreen class
                /// </summary>
                public sealed class StoreScreen
                {
                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/arrows.spritesheet
                    /// </summary>
                    public const string arrows_spritesheet = "Content/Assets/UI/StoreScreen/arrows.spritesheet";

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/Buttons.spritesheet
                    /// </summary>
                    public const string Buttons_spritesheet = "Content/Assets/UI/StoreScreen/Buttons.spritesheet";

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/buyButton.spritesheet
                    /// </summary>
                    public const string buyButton_spritesheet = "Content/Assets/UI/StoreScreen/buyButton.spritesheet";

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/pack21.png
                    /// </summary>
                    public const string pack21_png = "Content/Assets/UI/StoreScreen/pack21.png";

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/pack31.png
                    /// </summary>
                    public const string pack31_png = "Content/Assets/UI/StoreScreen/pack31.png";

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/premium1.png
                    /// </summary>
                    public const string premium1_png = "Content/Assets/UI/StoreScreen/premium1.png";

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/storeMenuPanel.png
                    /// </summary>
                    public const string storeMenuPanel_png = "Content/Assets/UI/StoreScreen/storeMenuPanel.png";

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/storeMenuPanel1.png
                    /// </summary>
                    public const string storeMenuPanel1_png = "Content/Assets/UI/StoreScreen/storeMenuPanel1.png";

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/StoreScreenPanel.png
                    /// </summary>
                    public const string StoreScreenPanel_png = "Content/Assets/UI/StoreScreen/StoreScreenPanel.png";

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/storeTitle.png
                    /// </summary>
                    public const string storeTitle_png = "Content/Assets/UI/StoreScreen/storeTitle.png";


                    /// <summary>
                    /// Content.Assets.UI.StoreScreen constructor
                    /// </summary>
                    public StoreScreen()
                    {
                    }

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/Buttons.spritesheet texture names.
                    /// </summary>
                    public struct Buttons_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "BuyButton"
                        /// </summary>
                        public const string BuyButton = "BuyButton";

                        /// <summary>
                        /// Texture "BuyButtonPressed"
                        /// </summary>
                        public const string BuyButtonPressed = "BuyButtonPressed";

                        /// <summary>
                        /// Texture "CloseButton"
                        /// </summary>
                        public const string CloseButton = "CloseButton";

                        /// <summary>
                        /// Texture "CloseButtonPressed"
                        /// </summary>
                        public const string CloseButtonPressed = "CloseButtonPressed";

                        /// <summary>
                        /// Texture "PurchasedButton"
                        /// </summary>
                        public const string PurchasedButton = "PurchasedButton";
                    }

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/arrows.spritesheet texture names.
                    /// </summary>
                    public struct arrows_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "arrows"
                        /// </summary>
                        public const string arrows = "arrows";

                        /// <summary>
                        /// Texture "arrowsDisabled"
                        /// </summary>
                        public const string arrowsDisabled = "arrowsDisabled";
                    }

                    /// <summary>
                    /// Content/Assets/UI/StoreScreen/buyButton.spritesheet texture names.
                    /// </summary>
                    public struct buyButton_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "buyButton"
                        /// </summary>
                        public const string buyButton = "buyButton";

                        /// <summary>
                        /// Texture "buyButtonClicked"
                        /// </summary>
                        public const string buyButtonClicked = "buyButtonClicked";

                        /// <summary>
                        /// Texture "purchased1"
                        /// </summary>
                        public const string purchased1 = "purchased1";
                    }
                }

                /// <summary>
                /// Content.Assets.UI.Tutorials class
                /// </summary>
                public sealed class Tutorials
                {
                    /// <summary>
                    /// Content/Assets/UI/Tutorials/Connections.png
                    /// </summary>
                    public const string Connections_png = "Content/Assets/UI/Tutorials/Connections.png";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/Crack.spritesheet
                    /// </summary>
                    public const string Crack_spritesheet = "Content/Assets/UI/Tutorials/Crack.spritesheet";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/CrackScreen.png
                    /// </summary>
                    public const string CrackScreen_png = "Content/Assets/UI/Tutorials/CrackScreen.png";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/DisappearingWall.spritesheet
                    /// </summary>
                    public const string DisappearingWall_spritesheet = "Content/Assets/UI/Tutorials/DisappearingWall.spritesheet";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/DisappearingWallScreen.png
                    /// </summary>
                    public const string DisappearingWallScreen_png = "Content/Assets/UI/Tutorials/DisappearingWallScreen.png";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/Finish.spritesheet
                    /// </summary>
                    public const string Finish_spritesheet = "Content/Assets/UI/Tutorials/Finish.spritesheet";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/GoalScreen.png
                    /// </summary>
                    public const string GoalScreen_png = "Content/Assets/UI/Tutorials/GoalScreen.png";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/PressurePlate.spritesheet
                    /// </summary>
                    public const string PressurePlate_spritesheet = "Content/Assets/UI/Tutorials/PressurePlate.spritesheet";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/PressurePlateScreen.png
                    /// </summary>
                    public const string PressurePlateScreen_png = "Content/Assets/UI/Tutorials/PressurePlateScreen.png";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/Switch.spritesheet
                    /// </summary>
                    public const string Switch_spritesheet = "Content/Assets/UI/Tutorials/Switch.spritesheet";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/SwitchScreen.png
                    /// </summary>
                    public const string SwitchScreen_png = "Content/Assets/UI/Tutorials/SwitchScreen.png";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/Teleport.spritesheet
                    /// </summary>
                    public const string Teleport_spritesheet = "Content/Assets/UI/Tutorials/Teleport.spritesheet";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/TeleportScreen.png
                    /// </summary>
                    public const string TeleportScreen_png = "Content/Assets/UI/Tutorials/TeleportScreen.png";

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/Zoom.png
                    /// </summary>
                    public const string Zoom_png = "Content/Assets/UI/Tutorials/Zoom.png";


                    /// <summary>
                    /// Content.Assets.UI.Tutorials constructor
                    /// </summary>
                    public Tutorials()
                    {
                    }

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/Crack.spritesheet texture names.
                    /// </summary>
                    public struct Crack_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "1"
                        /// </summary>
                        public const string _1 = "1";

                        /// <summary>
                        /// Texture "2"
                        /// </summary>
                        public const string _2 = "2";

                        /// <summary>
                        /// Texture "3"
                        /// </summary>
                        public const string _3 = "3";

                        /// <summary>
                        /// Texture "4"
                        /// </summary>
                        public const string _4 = "4";

                        /// <summary>
                        /// Texture "5"
                        /// </summary>
                        public const string _5 = "5";
                    }

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/DisappearingWall.spritesheet texture names.
                    /// </summary>
                    public struct DisappearingWall_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "ds1"
                        /// </summary>
                        public const string ds1 = "ds1";

                        /// <summary>
                        /// Texture "ds2"
                        /// </summary>
                        public const string ds2 = "ds2";

                        /// <summary>
                        /// Texture "ds3"
                        /// </summary>
                        public const string ds3 = "ds3";

                        /// <summary>
                        /// Texture "ds4"
                        /// </summary>
                        public const string ds4 = "ds4";

                        /// <summary>
                        /// Texture "ds5"
                        /// </summary>
                        public const string ds5 = "ds5";
                    }

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/Finish.spritesheet texture names.
                    /// </summary>
                    public struct Finish_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "finish1"
                        /// </summary>
                        public const string finish1 = "finish1";

                        /// <summary>
                        /// Texture "finish2"
                        /// </summary>
                        public const string finish2 = "finish2";

                        /// <summary>
                        /// Texture "finish3"
                        /// </summary>
                        public const string finish3 = "finish3";

                        /// <summary>
                        /// Texture "finish4"
                        /// </summary>
                        public const string finish4 = "finish4";

                        /// <summary>
                        /// Texture "finish5"
                        /// </summary>
                        public const string finish5 = "finish5";
                    }

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/PressurePlate.spritesheet texture names.
                    /// </summary>
                    public struct PressurePlate_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "pressurePlate1"
                        /// </summary>
                        public const string pressurePlate1 = "pressurePlate1";

                        /// <summary>
                        /// Texture "pressurePlate2"
                        /// </summary>
                        public const string pressurePlate2 = "pressurePlate2";

                        /// <summary>
                        /// Texture "pressurePlate3"
                        /// </summary>
                        public const string pressurePlate3 = "pressurePlate3";

                        /// <summary>
                        /// Texture "pressurePlate4"
                        /// </summary>
                        public const string pressurePlate4 = "pressurePlate4";

                        /// <summary>
                        /// Texture "pressurePlate5"
                        /// </summary>
                        public const string pressurePlate5 = "pressurePlate5";

                        /// <summary>
                        /// Texture "pressurePlate6"
                        /// </summary>
                        public const string pressurePlate6 = "pressurePlate6";

                        /// <summary>
                        /// Texture "pressurePlate7"
                        /// </summary>
                        public const string pressurePlate7 = "pressurePlate7";
                    }

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/Switch.spritesheet texture names.
                    /// </summary>
                    public struct Switch_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "1"
                        /// </summary>
                        public const string _1 = "1";

                        /// <summary>
                        /// Texture "2"
                        /// </summary>
                        public const string _2 = "2";

                        /// <summary>
                        /// Texture "3"
                        /// </summary>
                        public const string _3 = "3";

                        /// <summary>
                        /// Texture "4"
                        /// </summary>
                        public const string _4 = "4";

                        /// <summary>
                        /// Texture "5"
                        /// </summary>
                        public const string _5 = "5";

                        /// <summary>
                        /// Texture "6"
                        /// </summary>
                        public const string _6 = "6";
                    }

                    /// <summary>
                    /// Content/Assets/UI/Tutorials/Teleport.spritesheet texture names.
                    /// </summary>
                    public struct Teleport_spritesheet_TextureName
                    {
                        /// <summary>
                        /// Texture "1"
                        /// </summary>
                        public const string _1 = "1";

                        /// <summary>
                        /// Texture "2"
                        /// </summary>
                        public const string _2 = "2";

                        /// <summary>
                        /// Texture "3"
                        /// </summary>
                        public const string _3 = "3";

                        /// <summary>
                        /// Texture "4"
                        /// </summary>
                        public const string _4 = "4";

                        /// <summary>
                        /// Texture "5"
                        /// </summary>
                        public const string _5 = "5";
                    }
                }

                /// <summary>
                /// Content/Assets/UI/Arrow.spritesheet texture names.
                /// </summary>
                public struct Arrow_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "Arrow"
                    /// </summary>
                    public const string Arrow = "Arrow";

                    /// <summary>
                    /// Texture "ArrowDisabled"
                    /// </summary>
                    public const string ArrowDisabled = "ArrowDisabled";
                }

                /// <summary>
                /// Content/Assets/UI/BackButton.spritesheet texture names.
                /// </summary>
                public struct BackButton_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "Play1"
                    /// </summary>
                    public const string Play1 = "Play1";

                    /// <summary>
                    /// Texture "Play2"
                    /// </summary>
                    public const string Play2 = "Play2";
                }

                /// <summary>
                /// Content/Assets/UI/EndMenuButtons.spritesheet texture names.
                /// </summary>
                public struct EndMenuButtons_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "EndMenuButton"
                    /// </summary>
                    public const string EndMenuButton = "EndMenuButton";

                    /// <summary>
                    /// Texture "EndMenuButtonPressed"
                    /// </summary>
                    public const string EndMenuButtonPressed = "EndMenuButtonPressed";

                    /// <summary>
                    /// Texture "EndNextButton"
                    /// </summary>
                    public const string EndNextButton = "EndNextButton";

                    /// <summary>
                    /// Texture "EndNextButtonPressed"
                    /// </summary>
                    public const string EndNextButtonPressed = "EndNextButtonPressed";

                    /// <summary>
                    /// Texture "EndRestartButton"
                    /// </summary>
                    public const string EndRestartButton = "EndRestartButton";

                    /// <summary>
                    /// Texture "EndRestartButtonPressed"
                    /// </summary>
                    public const string EndRestartButtonPressed = "EndRestartButtonPressed";
                }

                /// <summary>
                /// Content/Assets/UI/LevelItem.spritesheet texture names.
                /// </summary>
                public struct LevelItem_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "levelItem"
                    /// </summary>
                    public const string levelItem = "levelItem";

                    /// <summary>
                    /// Texture "levelItemClicked"
                    /// </summary>
                    public const string levelItemClicked = "levelItemClicked";
                }

                /// <summary>
                /// Content/Assets/UI/LoadingText.spritesheet texture names.
                /// </summary>
                public struct LoadingText_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "LoadingText"
                    /// </summary>
                    public const string LoadingText = "LoadingText";

                    /// <summary>
                    /// Texture "LoadingText1"
                    /// </summary>
                    public const string LoadingText1 = "LoadingText1";

                    /// <summary>
                    /// Texture "LoadingText2"
                    /// </summary>
                    public const string LoadingText2 = "LoadingText2";
                }

                /// <summary>
                /// Content/Assets/UI/MainMenuButtons.spritesheet texture names.
                /// </summary>
                public struct MainMenuButtons_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "OptionsButton"
                    /// </summary>
                    public const string OptionsButton = "OptionsButton";

                    /// <summary>
                    /// Texture "OptionsButtonPressed"
                    /// </summary>
                    public const string OptionsButtonPressed = "OptionsButtonPressed";

                    /// <summary>
                    /// Texture "PlayButton"
                    /// </summary>
                    public const string PlayButton = "PlayButton";

                    /// <summary>
                    /// Texture "PlayButtonPressed"
                    /// </summary>
                    public const string PlayButtonPressed = "PlayButtonPressed";

                    /// <summary>
                    /// Texture "FbButton"
                    /// </summary>
                    public const string FbButton = "FbButton";

                    /// <summary>
                    /// Texture "FbButtonPressed"
                    /// </summary>
                    public const string FbButtonPressed = "FbButtonPressed";

                    /// <summary>
                    /// Texture "StoreButton"
                    /// </summary>
                    public const string StoreButton = "StoreButton";

                    /// <summary>
                    /// Texture "StoreButtonPressed"
                    /// </summary>
                    public const string StoreButtonPressed = "StoreButtonPressed";

                    /// <summary>
                    /// Texture "TwitterButton"
                    /// </summary>
                    public const string TwitterButton = "TwitterButton";

                    /// <summary>
                    /// Texture "TwitterButtonPressed"
                    /// </summary>
                    public const string TwitterButtonPressed = "TwitterButtonPressed";

                    /// <summary>
                    /// Texture "settings"
                    /// </summary>
                    public const string settings = "settings";

                    /// <summary>
                    /// Texture "settingsClicked"
                    /// </summary>
                    public const string settingsClicked = "settingsClicked";

                    /// <summary>
                    /// Texture "store"
                    /// </summary>
                    public const string store = "store";

                    /// <summary>
                    /// Texture "storeClicked"
                    /// </summary>
                    public const string storeClicked = "storeClicked";
                }

                /// <summary>
                /// Content/Assets/UI/MenuButton.spritesheet texture names.
                /// </summary>
                public struct MenuButton_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "Menu1"
                    /// </summary>
                    public const string Menu1 = "Menu1";

                    /// <summary>
                    /// Texture "Menu2"
                    /// </summary>
                    public const string Menu2 = "Menu2";
                }

                /// <summary>
                /// Content/Assets/UI/PackRibbons.spritesheet texture names.
                /// </summary>
                public struct PackRibbons_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "1Active"
                    /// </summary>
                    public const string _1Active = "1Active";

                    /// <summary>
                    /// Texture "1"
                    /// </summary>
                    public const string _1 = "1";

                    /// <summary>
                    /// Texture "2Active"
                    /// </summary>
                    public const string _2Active = "2Active";

                    /// <summary>
                    /// Texture "2"
                    /// </summary>
                    public const string _2 = "2";

                    /// <summary>
                    /// Texture "3Active"
                    /// </summary>
                    public const string _3Active = "3Active";

                    /// <summary>
                    /// Texture "3"
                    /// </summary>
                    public const string _3 = "3";

                    /// <summary>
                    /// Texture "4Active"
                    /// </summary>
                    public const string _4Active = "4Active";

                    /// <summary>
                    /// Texture "4"
                    /// </summary>
                    public const string _4 = "4";

                    /// <summary>
                    /// Texture "5Active"
                    /// </summary>
                    public const string _5Active = "5Active";

                    /// <summary>
                    /// Texture "5"
                    /// </summary>
                    public const string _5 = "5";

                    /// <summary>
                    /// Texture "Pack3"
                    /// </summary>
                    public const string Pack3 = "Pack3";

                    /// <summary>
                    /// Texture "PackActive3"
                    /// </summary>
                    public const string PackActive3 = "PackActive3";
                }

                /// <summary>
                /// Content/Assets/UI/PauseMenuButtons.spritesheet texture names.
                /// </summary>
                public struct PauseMenuButtons_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "BackToMenuButton"
                    /// </summary>
                    public const string BackToMenuButton = "BackToMenuButton";

                    /// <summary>
                    /// Texture "BackToMenuButtonPressed"
                    /// </summary>
                    public const string BackToMenuButtonPressed = "BackToMenuButtonPressed";

                    /// <summary>
                    /// Texture "RestartButton"
                    /// </summary>
                    public const string RestartButton = "RestartButton";

                    /// <summary>
                    /// Texture "RestartButtonPressed"
                    /// </summary>
                    public const string RestartButtonPressed = "RestartButtonPressed";

                    /// <summary>
                    /// Texture "ResumeButton"
                    /// </summary>
                    public const string ResumeButton = "ResumeButton";

                    /// <summary>
                    /// Texture "ResumeButtonPressed"
                    /// </summary>
                    public const string ResumeButtonPressed = "ResumeButtonPressed";
                }

                /// <summary>
                /// Content/Assets/UI/PlayButton.spritesheet texture names.
                /// </summary>
                public struct PlayButton_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "PlayButton"
                    /// </summary>
                    public const string PlayButton = "PlayButton";

                    /// <summary>
                    /// Texture "PlayButtonPressed"
                    /// </summary>
                    public const string PlayButtonPressed = "PlayButtonPressed";
                }

                /// <summary>
                /// Content/Assets/UI/RateUsRibbon.spritesheet texture names.
                /// </summary>
                public struct RateUsRibbon_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "RateUsRibbon"
                    /// </summary>
                    public const string RateUsRibbon = "RateUsRibbon";
                }

                /// <summary>
                /// Content/Assets/UI/SettingsButtons.spritesheet texture names.
                /// </summary>
                public struct SettingsButtons_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "BackButton"
                    /// </summary>
                    public const string BackButton = "BackButton";

                    /// <summary>
                    /// Texture "BackButtonPressed"
                    /// </summary>
                    public const string BackButtonPressed = "BackButtonPressed";

                    /// <summary>
                    /// Texture "MusicButton"
                    /// </summary>
                    public const string MusicButton = "MusicButton";

                    /// <summary>
                    /// Texture "MusicButtonPressed"
                    /// </summary>
                    public const string MusicButtonPressed = "MusicButtonPressed";

                    /// <summary>
                    /// Texture "ResetButton"
                    /// </summary>
                    public const string ResetButton = "ResetButton";

                    /// <summary>
                    /// Texture "ResetButtonPressed"
                    /// </summary>
                    public const string ResetButtonPressed = "ResetButtonPressed";

                    /// <summary>
                    /// Texture "SoundButton"
                    /// </summary>
                    public const string SoundButton = "SoundButton";

                    /// <summary>
                    /// Texture "SoundButtonPressed"
                    /// </summary>
                    public const string SoundButtonPressed = "SoundButtonPressed";

                    /// <summary>
                    /// Texture "CreditsButton"
                    /// </summary>
                    public const string CreditsButton = "CreditsButton";

                    /// <summary>
                    /// Texture "CreditsButtonPressed"
                    /// </summary>
                    public const string CreditsButtonPressed = "CreditsButtonPressed";
                }

                /// <summary>
                /// Content/Assets/UI/TipSS.spritesheet texture names.
                /// </summary>
                public struct TipSS_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "Tip"
                    /// </summary>
                    public const string Tip = "Tip";

                    /// <summary>
                    /// Texture "TipClicked"
                    /// </summary>
                    public const string TipClicked = "TipClicked";
                }

                /// <summary>
                /// Content/Assets/UI/ZoomButton.spritesheet texture names.
                /// </summary>
                public struct ZoomButton_spritesheet_TextureName
                {
                    /// <summary>
                    /// Texture "ZoomButton"
                    /// </summary>
                    public const string ZoomButton = "ZoomButton";

                    /// <summary>
                    /// Texture "LinkButton"
                    /// </summary>
                    public const string LinkButton = "LinkButton";
                }
            }
        }

        /// <summary>
        /// Content.RenderLayers class
        /// </summary>
        public sealed class RenderLayers
        {
            /// <summary>
            /// Opaque layer; Value: 0
            /// </summary>
        public const int Opaque = 0;
            /// <summary>
            /// Skybox layer; Value: 1
            /// </summary>
        public const int Skybox = 1;
            /// <summary>
            /// Alpha layer; Value: 2
            /// </summary>
        public const int Alpha = 2;
            /// <summary>
            /// Additive layer; Value: 3
            /// </summary>
        public const int Additive = 3;
            /// <summary>
            /// GUI layer; Value: 4
            /// </summary>
        public const int GUI = 4;
            /// <summary>
            /// Debug layer; Value: 5
            /// </summary>
        public const int Debug = 5;

            /// <summary>
            /// Content.RenderLayers constructor
            /// </summary>
            public RenderLayers()
            {
            }
        }

        /// <summary>
        /// Content.Scenes class
        /// </summary>
        public sealed class Scenes
        {
            /// <summary>
            /// Content/Scenes/MyScene.wscene
            /// </summary>
            public const string MyScene = "Content/Scenes/MyScene.wscene";

            /// <summary>
            /// Content.Scenes constructor
            /// </summary>
            public Scenes()
            {
            }
        }
    }
}
