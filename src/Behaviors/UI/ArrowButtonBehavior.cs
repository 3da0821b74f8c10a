/*
 * Drives one of a pair of left and right arrow buttons, in a mode chosen by which scene reference
 * is set. On a level selection scene it pages the scene's LevelOffset by 12. On the menu scene it
 * steps through storePanels. Update runs every frame and sets the arrow's "Active" or "Disabled"
 * animation from the current position. Pressed only moves the level page while that animation is
 * "Active", so Update decides whether a press counts. In store mode each arrow keeps its own
 * activePanel copy, and a press updates both its own copy and its partner's.
 */
using System;
using Last_Move.Input;
using Last_Move.Levels;
using Last_Move.Scenes;
using WaveEngine.Components.Animation;
using WaveEngine.Framework;
using WaveEngine.Framework.Services;
using WaveEngine.Framework.Sound;
using System.Collections.Generic;

namespace Last_Move.Behaviors.UI
{
    public class ArrowButtonBehavior : Behavior
    {
        public enum ArrowTypeValue
        {
            Left,
            Right
        }

        #region Variables
        // Sound objects
        private SoundBank soundBank;
        private SoundInfo clickSound;
        
        // interface behaviours
        public Entity leftArrow;
        /// <summary>
        /// Partner arrows, used only in store mode. The right arrow needs leftArrow set and the
        /// left arrow needs rightArrow set, because a press writes into the partner's activePanel.
        /// </summary>
        public Entity rightArrow;
        
        // set for level selection buttons
        public LevelSelectionScene LevelSelectionScene;

        // set for store buttons
        public MenuScene MenuScene;
        /// <summary>
        /// Index into storePanels of the panel shown. It is kept equal on both arrows, and Pressed
        /// refuses to step it below 0 or past storePanels.Count - 1.
        /// </summary>
        public int activePanel;


        // Components
        [RequiredComponent]
        private InterfaceInput interfaceInput = null;

        [RequiredComponent]
        private Animation2D animation2D = null;

        private ArrowTypeValue arrowType;

        #endregion
        /// <summary>
        /// Store panels in display order, each with a child named "buyButton" that is enabled or
        /// disabled together with its panel. Both arrows should hold the same list, since each
        /// checks its own Count.
        /// </summary>
        public List<Entity> storePanels = new List<Entity>();

        public ArrowTypeValue ArrowType 
        {
            get => arrowType; 
            set => arrowType = value; 
        }

        /// <summary>
        /// Resets activePanel to 0, so any value assigned before initialization is lost and the
        /// store always opens on the first panel.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            this.activePanel = 0;
            this.interfaceInput.Pressed = this.Pressed;
            this.interfaceInput.Released = this.Released;

            this.soundBank = new SoundBank(this.Assets);
            this.clickSound = new SoundInfo(
                "Content/Assets/Sounds/Effects/ItemClick.wav");
            this.soundBank.Add(this.clickSound);

            WaveServices.SoundPlayer.RegisterSoundBank(this.soundBank);
        }

        /// <summary>
        /// Reads the sound option on every click, so toggling sound takes effect at once; the
        /// volume is fixed at 0.08.
        /// </summary>
        protected void PlayClickSound()
        {
            bool isSound = (Game.Current as Game).GameState.Options.IsSound;

            if (isSound)
            {
                var sound = WaveServices.SoundPlayer.Play(this.clickSound);
                sound.Volume = 0.08f;
            }
        }

        protected void Pressed()
        {
            if (this.LevelSelectionScene != null)
            {
                // Moves a whole page of 12 levels. Below 0 the offset clamps to 0, and past the
                // pack's level count the press keeps the current offset. Example with 30 levels:
                // offset 24 plus 12 gives 36, which exceeds 30, so the offset stays 24.
                int nextOffset = this.LevelSelectionScene.LevelOffset + (this.ArrowType == ArrowTypeValue.Left ? -12 : 12);
                // First Limit
                if (nextOffset < 0)
                {
                    nextOffset = 0;
                }

                // Last Limit
                if (nextOffset > LevelsInfo.packs[this.LevelSelectionScene.LevelPack].levels.Length)
                {
                    nextOffset = this.LevelSelectionScene.LevelOffset;
                }

                // The offset changes only while Update has marked this arrow "Active", so a press
                // on a disabled arrow does nothing and plays no sound.
                if (this.animation2D.CurrentAnimation == "Active")
                {
                    this.PlayClickSound();
                    this.LevelSelectionScene.LevelOffset = nextOffset;
                }
            }
            else if (this.MenuScene != null)
            {
                if (this.arrowType == ArrowTypeValue.Right){
                    // Steps only while not on the last panel. The partner left arrow gets the same
                    // increment, so both arrows agree on the index.
                    if (this.activePanel != this.storePanels.Count-1){
                        this.activePanel += 1;
                        this.leftArrow.FindComponent<ArrowButtonBehavior>().activePanel += 1;
                    }
                } else {
                    // Mirror of the right arrow: it stops at panel 0 and decrements the partner
                    // right arrow's copy.
                    if (this.activePanel != 0){
                        this.activePanel -= 1;
                        this.rightArrow.FindComponent<ArrowButtonBehavior>().activePanel -= 1;
                    }
                }
            }
        }

        protected void Released(bool inside)
        {
        }

        /// <summary>
        /// Despite its name, this toggles Enabled rather than opacity. Only the panel at
        /// activePanel and its buyButton stay enabled; every other panel and its buyButton are
        /// disabled.
        /// </summary>
        protected void setOpacities(){
            for (int i = 0; i < this.storePanels.Count; i++){
                if (i == this.activePanel){
                    this.storePanels[i].Enabled = true;
                    this.storePanels[i].FindChild("buyButton", false).Enabled = true;
                    }
                else {
                    this.storePanels[i].Enabled = false;
                    this.storePanels[i].FindChild("buyButton", false).Enabled = false;
                }
            }
        }

        protected override void Update(TimeSpan gameTime)
        {
            if (this.LevelSelectionScene != null)
            {
                if (this.ArrowType == ArrowTypeValue.Left)
                {
                    if (this.LevelSelectionScene.LevelOffset == 0)
                    {
                        this.animation2D.CurrentAnimation = "Disabled";
                    }
                    else
                    {
                        this.animation2D.CurrentAnimation = "Active";
                    }
                }
                else
                {
                    // The right arrow stays active while another page exists. Example with 24
                    // levels: offset 0 gives 12 < 23, so it is active; offset 12 gives 24 < 23,
                    // which is false, so it is disabled.
                    if (this.LevelSelectionScene.LevelOffset + 12 < LevelsInfo.packs[this.LevelSelectionScene.LevelPack].levels.Length - 1)
                    {
                        this.animation2D.CurrentAnimation = "Active";
                    }
                    else
                    {
                        this.animation2D.CurrentAnimation = "Disabled";
                    }
                }
            } else if (this.MenuScene != null){
                this.setOpacities();
                if (this.ArrowType == ArrowTypeValue.Left){
                    // Left is disabled on panel 0 and right on the last panel, matching the bounds
                    // that Pressed checks. With a single panel, both arrows are disabled.
                    if (this.activePanel == 0){
                        this.animation2D.CurrentAnimation = "Disabled";
                    } else {
                        this.animation2D.CurrentAnimation = "Active";
                    }

                }
                if (this.arrowType == ArrowTypeValue.Right){
                    if (this.activePanel == (this.storePanels.Count - 1)){
                        this.animation2D.CurrentAnimation = "Disabled";
                    } else {
                        this.animation2D.CurrentAnimation = "Active";
                    }
                }

            }
        }
    }
}
