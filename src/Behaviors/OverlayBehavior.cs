using System;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;
using Last_Move.Behaviors.UI;
using Last_Move.Helpers;

namespace Last_Move.Behaviors
{
    /// <summary>
    /// Full-screen dimming layer whose opacity is animated between 0 and 0.85 behind the menus;
    /// each menu panel is shown only after the fade-in completes, and the fade-out starts only
    /// after the panel hides.
    /// </summary>
    class OverlayBehavior : Behavior
    {

        #region Component References

        [RequiredComponent]
        private Transform2D transform2d;

        [RequiredComponent]
        private AnimationUI animationUI;

        public Entity pauseMenuPanel;
        public Entity endMenuPanel;
        public Entity tipMenu;
        public Entity popUpPanel;
        #endregion

        /// <summary>
        /// Initialize the game overlay and resize it to the screen
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            SetTransform2d();
        }
        /// <summary>
        /// Resize the overlay every frame to fit the screen
        /// </summary>
        protected override void Update(TimeSpan gameTime)
        {
            // Rescaled every frame so rotation or resize keeps the screen covered.
            SetTransform2d();
        }
        /// <summary>
        /// Helper function to set the entities scale to fit the screen
        /// </summary>
        protected void SetTransform2d()
        {
            int width = WaveServices.Platform.ScreenWidth;
            int height = WaveServices.Platform.ScreenHeight;
            // The overlay sprite is assumed 100x100, so scaling by screen/100 on each axis
            // stretches it to fill the screen exactly.
            float widthRatio = width * 1f / 100;
            float heightRatio = height * 1f / 100;
            transform2d.Scale = new WaveEngine.Common.Math.Vector2(widthRatio, heightRatio);
        }

        /// <summary>
        /// Shows the pause menu, fading in the overlay
        /// </summary>
        public void ShowPauseMenu()
        {
            var opacityAnimation = new SingleAnimation(0, 0.85f, TimeSpan.FromMilliseconds(200), EasingFunctions.Back);
            opacityAnimation.Completed += (object sender, EventArgs e) =>
            {
                pauseMenuPanel.FindComponent<PauseMenuPanelBehavior>(true).ShowPanel();
            };
            animationUI.BeginAnimation(Transform2D.OpacityProperty, opacityAnimation);
        }
        /// <summary>
        /// Hide the pause menu, fading out the overlay
        /// </summary>
        public void HidePauseMenu()
        {
            // The panel hides first; the overlay fades from its current opacity only in the
            // callback, so the menu never sits on an undimmed screen.
            pauseMenuPanel.FindComponent<PauseMenuPanelBehavior>(true).HidePanel(() =>
            {
                var opacityAnimation = new SingleAnimation(transform2d.Opacity, 0, TimeSpan.FromMilliseconds(200), EasingFunctions.Back);
                animationUI.BeginAnimation(Transform2D.OpacityProperty, opacityAnimation);
            });
        }
        public void ShowPopUp()
        {
            var opacityAnimation = new SingleAnimation(0, 0.85f, TimeSpan.FromMilliseconds(200), EasingFunctions.Back);
            opacityAnimation.Completed += (object sender, EventArgs e) =>
            {
                // Pop-up and tip panels are driven through PauseMenuPanelBehavior, so they must
                // carry that component.
                popUpPanel.FindComponent<PauseMenuPanelBehavior>(true).ShowPanel();
            };
            animationUI.BeginAnimation(Transform2D.OpacityProperty, opacityAnimation);
        }
        public void HidePopUp()
        {
            popUpPanel.FindComponent<PauseMenuPanelBehavior>(true).HidePanel(() =>
            {
                var opacityAnimation = new SingleAnimation(transform2d.Opacity, 0, TimeSpan.FromMilliseconds(200), EasingFunctions.Back);
                animationUI.BeginAnimation(Transform2D.OpacityProperty, opacityAnimation);
            });
        }
        /// <summary>
        /// Shows the tip menu, fading in the overlay
        /// </summary>
        public void ShowTipMenu()
        {
            var opacityAnimation = new SingleAnimation(0, 0.85f, TimeSpan.FromMilliseconds(200), EasingFunctions.Back);
            opacityAnimation.Completed += (object sender, EventArgs e) =>
            {
                tipMenu.FindComponent<PauseMenuPanelBehavior>(true).ShowPanel();
            };
            animationUI.BeginAnimation(Transform2D.OpacityProperty, opacityAnimation);
        }
        /// <summary>
        /// Hides the tip menu, fading out the overlay
        /// </summary>
        public void HideTipMenu()
        {
            tipMenu.FindComponent<PauseMenuPanelBehavior>(true).HidePanel(() =>
            {
                var opacityAnimation = new SingleAnimation(transform2d.Opacity, 0, TimeSpan.FromMilliseconds(200), EasingFunctions.Back);
                animationUI.BeginAnimation(Transform2D.OpacityProperty, opacityAnimation);
            });
        }
        /// <summary>
        /// Shows the level complete prompt, indicating the amount of steps taken and fading in the overlay
        /// </summary>
        public void ShowEndMenu(int steps, int totalSteps)
        {
            var opacityAnimation = new SingleAnimation(0, 0.85f, TimeSpan.FromMilliseconds(200), EasingFunctions.Back);
            opacityAnimation.Completed += (object sender, EventArgs e) =>
            {
                endMenuPanel.FindComponent<EndMenuPanelBehavior>(true).ShowPanel(steps, totalSteps);
            };
            animationUI.BeginAnimation(Transform2D.OpacityProperty, opacityAnimation);
        }
        /// <summary>
        /// Fades the overlay in
        /// </summary>
        /// <param name="completed">Callback fired when animation is complete</param>
        /// <param name="opacity">Opacity to animate to, default 0.85</param>
        public void Show(Action completed, float opacity = 0.85f)
        {
            // Skips the fade only when already at the requested opacity; any other value restarts
            // the fade from 0.
            if(transform2d.Opacity == opacity)
            {
                completed?.Invoke();
                return;
            }
            var opacityAnimation = new SingleAnimation(0, opacity, TimeSpan.FromMilliseconds(200), EasingFunctions.Back);
            opacityAnimation.Completed += (object sender, EventArgs e) =>
            {
                completed?.Invoke();
            };
            animationUI.BeginAnimation(Transform2D.OpacityProperty, opacityAnimation);
        }
        /// <summary>
        /// Fades the overlay out
        /// </summary>
        /// <param name="completed">Callback fired when animation is complete</param>
        public void Hide(Action completed = null)
        {
           
            if (transform2d.Opacity == 0)
            {
                completed?.Invoke();
                return;
            }
            // The fade always starts at 0.85, so an overlay at a different nonzero opacity jumps
            // to 0.85 first.
            var opacityAnimation = new SingleAnimation(0.85f, 0, TimeSpan.FromMilliseconds(200), EasingFunctions.Back);
            opacityAnimation.Completed += (object sender, EventArgs e) =>
            {
                completed?.Invoke();
            };
            animationUI.BeginAnimation(Transform2D.OpacityProperty, opacityAnimation);
        }
    }
}
