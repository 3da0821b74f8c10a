/*
 * Places the level panel from a ZoomComponent's position and scale, and turns key presses into
 * zoom steps. Each Update finds the LevelView child when needed, copies the zoom state into the
 * transform, reacts to F and J only on the frame they go down, then advances the zoom. Gem moves
 * reported by LevelLogic reach the zoom through MovedGemAction.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using WaveEngine.Common.Input;
    using WaveEngine.Components.Animation;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    /// <summary>
    /// LevelPanel behavior.
    /// </summary>
    internal class LevelPanelBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        [RequiredComponent]
        private ZoomComponent zoom;

        private KeyboardState previousKeyboardState;

        private KeyboardState currentKeyboardState;

        private LevelLogic levelLogic;

        private float x;

        private float y;

        /// <summary>
        /// Gets or sets the level logic.
        /// </summary>
        /// <value>
        /// The level logic.
        /// </value>
        public LevelLogic LevelLogic
        {
            get
            {
                return this.levelLogic;
            }

            // The value must not be null, because the setter registers MovedGemAction on it right
            // away.
            set
            {
                this.levelLogic = value;
                this.levelLogic.MovedGemZoomAction = MovedGemAction;
            }
        }

        protected override void Initialize()
        {
            base.Initialize();

            // This runs before zoom.X and zoom.Y are set below, so the first placement uses the
            // zoom's earlier position until the next Update.
            this.SetTransform2d();

            int screenWidth = (int)WaveServices.Platform.ScreenWidth;
            int screenHeigth = (int)WaveServices.Platform.ScreenHeight;

            float scaleX = screenWidth / 1080f;
            float scaleY = screenHeigth / 1920f;

            float scale = Math.Min(scaleX, scaleY);

            this.zoom.X = screenWidth / 2;
            // The zoom anchor is the horizontal center, 50 design pixels above the bottom. For
            // example, 1080x1920 gives (540, 1870).
            this.zoom.Y = screenHeigth - (50 * scale);

            x = screenWidth / 2;
            y = screenHeigth - (50 * scale);
        }

        protected override void Update(TimeSpan gameTime)
        {
            if (this.zoom.LevelView == null)
            {
                // The lookup is repeated each frame for as long as the child is still missing.
                this.zoom.LevelView = this.Owner.FindChild("LevelView");
            }

            this.SetTransform2d();

            this.currentKeyboardState = WaveServices.Input.KeyboardState;

            // This is edge detection, so each key acts once per press. If F and J go down on the
            // same frame, F wins because of the else.
            if (this.currentKeyboardState.F == ButtonState.Pressed && this.previousKeyboardState.F == ButtonState.Release)
            {
                this.zoom.ZoomIn();
            }
            else if (this.currentKeyboardState.J == ButtonState.Pressed && this.previousKeyboardState.J == ButtonState.Release)
            {
                // Zoom out is refused while the active gem is moving. This step needs LevelLogic
                // and its active item to be set.
                if (this.levelLogic.currentlyActiveItem.Entity.FindComponent<LevelItems.GemBehavior>().IsMoving == false)
                {
                    this.zoom.ZoomOut();
                }
            }

            this.zoom.Update();

            this.previousKeyboardState = this.currentKeyboardState;
        }

        protected void SetTransform2d()
        {
            // The panel scale is the zoom scale relative to LevelViewScale: a zoom of 1.2 with a
            // LevelViewScale of 0.8 gives 1.5.
            this.transform2d.Scale = new WaveEngine.Common.Math.Vector2(this.zoom.Scale / this.zoom.LevelViewScale, this.zoom.Scale / this.zoom.LevelViewScale);
            this.transform2d.Position = new WaveEngine.Common.Math.Vector2(this.zoom.X, this.zoom.Y);
        }

        protected void MovedGemAction(int numberOfActiveItems)
        {
            this.zoom.GemMoved(numberOfActiveItems);
        }
    }
}
