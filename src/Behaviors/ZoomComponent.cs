/*
 * Drives a zoom-and-pan view of the level. It keeps a base scale fitted to a 1080x1920 reference
 * and switches between a fitted overview and a close-up centered on the level's currently active
 * item. ZoomIn, ZoomOut and GemMoved start PropertyAnimations for the scale and for camera X and
 * Y. Update is not an engine override, so these animation values only reach the x and y fields and
 * the owner's Transform2D scale when something calls it. LevelLogic and LevelView must be assigned
 * before zooming in, because ZoomIn reads the active item and the view's local scale.
 */
using System;
using Last_Move.Behaviors.UI;
using Last_Move.Components;
using Last_Move.LevelItems;
using WaveEngine.Common.Math;
using WaveEngine.Components;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;
using WaveEngine.Framework.UI;

namespace Last_Move.Behaviors
{
    class ZoomComponent : Component
    {
        #region Component References
        [RequiredComponent]
        private Transform2D transform2d;
        #endregion

        #region Screen State
        /// <summary>
        /// These are captured when the instance is built; Update reads both again on every call.
        /// </summary>
        private int screenWidth = WaveServices.Platform.ScreenWidth;
        private int screenHeight = WaveServices.Platform.ScreenHeight;
        /// <summary>
        /// Holds LevelView's local X scale while zoomed in and 1 otherwise. The zoomed scale is
        /// scale divided by this, so a LevelView nested under the owner ends up at the plain base
        /// scale.
        /// </summary>
        private float levelViewScale = 1;
        #endregion

        public bool zoomActivated;

        private bool beginAnimation;

        /// <summary>
        /// x and y hold the animated camera position exposed as X and Y, and scale is the fitted
        /// base scale. xPrevScale and yPrevScale keep the previous call's ratios so Update can
        /// detect a resize; they start at 0, so the first call counts as a change.
        /// </summary>
        private float x, y, scale, xPrevScale, yPrevScale;
        public float X { get => x; set => x = value; }
        public float Y { get => y; set => y = value; }
        public float Scale { get => scale; set => scale = value; }

        public float LevelViewScale { get => levelViewScale; set => levelViewScale = value; }
        public LevelLogic LevelLogic { get; set; }
        public Entity LevelView { get; set; }

        public PropertyAnimation xAnimation;
        public PropertyAnimation yAnimation;
        public PropertyAnimation zoomAnimation;

        public ZoomComponent() {
            Catalog.RegisterItem(this);
        }
        
        public void ToggleZoom()
        {
            if(!zoomActivated)
            {
                ZoomIn();
            } else
            {
                ZoomOut();
            }
        }

        public void ZoomOut()
        {
            if (zoomActivated)

            {
                zoomActivated = false;
                
                // This is read before levelViewScale is reset, so it is the current zoomed scale.
                // With levelViewScale now 1, the target scale / LevelViewScale is the plain base
                // scale. Example: base 0.5 with view scale 0.25 animates from 2 back to 0.5.
                var newScale = scale / LevelViewScale;
                levelViewScale = 1;
                // A running zoom is stopped before being replaced, so its completion does not
                // drop this one.
                zoomAnimation?.Stop();
                zoomAnimation = new PropertyAnimation(Owner, newScale, scale / LevelViewScale, TimeSpan.FromMilliseconds(570));
                // The target matches the unzoomed camera position that Update uses: the horizontal
                // center, 50 base-scaled units above the bottom edge.
                var scaledScreenWidthMiddle = this.screenWidth / 2;
                var scaledScreenHeightMiddle = this.screenHeight - 50*scale;


                zoomAnimation.Completed += (object e, EventArgs args) => { 
                    zoomAnimation = null; 
                };
                zoomAnimation.BeginAnimation();

                AnimateCameraToGem(scaledScreenWidthMiddle, scaledScreenHeightMiddle);
            }

        }
        public void ZoomIn()
        {
            if (!zoomActivated)
            {
                // Example: on 720x1280 both ratios are 0.667, so scale is 0.667. On a 1080x1080
                // screen, 1 and 0.5625 give 0.5625, so the height sets the limit.
                float widthRatio = screenWidth * 1f / 1080;
                float heightRatio = screenHeight * 1f / 1920;
                zoomActivated = true;
                this.scale = Math.Min(widthRatio, heightRatio);
                this.levelViewScale = LevelView.FindComponent<Transform2D>().LocalScale.X;
                // The zoomed scale is applied only for a moment, so the active item's Position
                // reads where it will sit after zooming. Its distance from the screen center
                // becomes the camera offset, and then the scale goes back to base so the zoom
                // animation starts from there.
                transform2d.Scale = new Vector2(scale / LevelViewScale, scale / LevelViewScale);
                // The gem position translated to the center of the screen the transformation between item pos to view pos is:  v_p = v_c - t_ip * scale.
                // We want to position the gem in the center of the screen. v_ic = v_io + t_io*s = v_co  -> s = (v_c - v_co)/t_io
                float xPos = transform2d.Position.X + screenWidth/2 - LevelLogic.currentlyActiveItem.Entity.FindComponent<Transform2D>().Position.X;
                float yPos = transform2d.Position.Y + screenHeight/2 - LevelLogic.currentlyActiveItem.Entity.FindComponent<Transform2D>().Position.Y;
                transform2d.Scale = new Vector2(scale, scale);
                AnimateCameraToGem(xPos, yPos);
                // Stops any zoom still running, such as one from ZoomOut. The close-up then runs
                // from the base scale to scale / LevelViewScale over 500 ms.
                zoomAnimation?.Stop();
                zoomAnimation = new PropertyAnimation(Owner, scale, scale / LevelViewScale, TimeSpan.FromMilliseconds(500));
                zoomAnimation.Completed += (object e, EventArgs args) => { zoomAnimation = null; };
                zoomAnimation.BeginAnimation();
            }            
        }

        public void GemMoved(int numberOfActiveItems)
        {
            // This only happens while zoomed and while items remain. It places a one-shot handler
            // on the active item's GemBehavior, so the camera re-centers when MoveCompleted fires.
            if (zoomActivated && numberOfActiveItems > 0) {
                LevelLogic.currentlyActiveItem.Entity.FindComponent<LevelItems.GemBehavior>(true).MoveCompleted =
                    (GemBehavior sender, Transform2D itemTransfrom2d) =>
                    {
                        // The handler clears itself so it runs once. Zoom may have been turned off
                        // in the meantime, which is why zoomActivated is checked again.
                        sender.MoveCompleted = null;
                        if (zoomActivated)
                        {
                            // Unlike ZoomIn, this puts back the scale in effect right now, which
                            // may be a value partway through a zoom animation.
                            float prevScale = transform2d.Scale.X;
                            transform2d.Scale = new Vector2(scale / LevelViewScale, scale / LevelViewScale);
                            // The gem position translated to the center of the screen the transformation between item pos to view pos is:  v_p = v_c - t_ip * scale.
                            // We want to position the gem in the center of the screen. v_ic = v_io + t_io*s = v_co  -> s = (v_c - v_co)/t_io
                            float xCameraPosition = transform2d.Position.X + screenWidth / 2 - LevelLogic.currentlyActiveItem.Entity.FindComponent<Transform2D>().X;
                            float yCameraPosition = transform2d.Position.Y + screenHeight / 2 - LevelLogic.currentlyActiveItem.Entity.FindComponent<Transform2D>().Y;
                            transform2d.Scale = new Vector2(prevScale);
                            AnimateCameraToGem(xCameraPosition, yCameraPosition);
                        }
                    };
            }
        }

        /// <summary>
        /// Each axis restarts from the transform's current position, not from the x and y fields.
        /// Any animation still running on that axis is stopped first so only the newest target is
        /// followed, and each animation sets its own field to null when it completes.
        /// </summary>
        void AnimateCameraToGem(float newX, float newY)
        {
            if (xAnimation != null) {
                xAnimation.Stop();
            }
            this.xAnimation = new PropertyAnimation(Owner, transform2d.Position.X, newX, TimeSpan.FromMilliseconds(500));
            this.xAnimation.Completed += ((e, s) => { this.xAnimation = null; this.beginAnimation = false; });
            this.xAnimation.BeginAnimation();
            
            if (yAnimation != null)
            {
                yAnimation.Stop();
            }
            this.yAnimation = new PropertyAnimation(Owner, transform2d.Position.Y, newY, TimeSpan.FromMilliseconds(500));
            this.yAnimation.Completed += ((e, s) => { this.yAnimation = null; this.beginAnimation = false; });
            this.yAnimation.BeginAnimation();
        }

        public void Update()
        {
            // The screen size is read again on every call, and scale is recomputed with the same
            // 1080x1920 fit that ZoomIn uses.
            this.screenWidth = WaveServices.Platform.ScreenWidth;
            this.screenHeight = WaveServices.Platform.ScreenHeight;
            float widthRatio = screenWidth * 1f / 1080;
            float heightRatio = screenHeight * 1f / 1920;
            this.scale = Math.Min(widthRatio, heightRatio);
            // This runs only when a ratio differs from the previous call. Unzoomed, the camera
            // goes to the horizontal center, 50 scaled units above the bottom: on 720x1280, Y is
            // 1280 - 33.3 = 1246.7.
            if(this.xPrevScale != widthRatio || this.yPrevScale != heightRatio)
            {
                if (!zoomActivated)
                {
                    this.X = screenWidth / 2;
                    this.Y = screenHeight - 50 * scale;

                } else
                {
                    //Recenter the camera on the next gem, respecting the new scale
                    transform2d.Scale = new Vector2(scale / LevelViewScale, scale / LevelViewScale);
                    // The gem position translated to the center of the screen the transformation between item pos to view pos is:  v_p = v_c - t_ip * scale.
                    // We want to position the gem in the center of the screen. v_ic = v_io + t_io*s = v_co  -> s = (v_c - v_co)/t_io
                    this.X = transform2d.Position.X + screenWidth / 2 - LevelLogic.currentlyActiveItem.Entity.FindComponent<Transform2D>().Position.X;
                    this.Y = transform2d.Position.Y + screenHeight / 2 - LevelLogic.currentlyActiveItem.Entity.FindComponent<Transform2D>().Position.Y;
                    // The zoomed scale is left in place here; if a zoom animation is running, its
                    // value replaces it below.
                    transform2d.Scale = new Vector2(scale / LevelViewScale, scale / LevelViewScale);
                }
            }

            // While running, animations override the stored values on each call. Once an animation
            // completes its field is null, and the last written value stays.
            if (xAnimation != null)
            {
                x = xAnimation.Value;
            }
            if (yAnimation != null) {
                y = yAnimation.Value;
            }
            if (zoomAnimation != null)
            {
                transform2d.Scale = new Vector2(zoomAnimation.Value);
            }
            
            // These are saved after use, so the next call compares against this call's ratios.
            this.xPrevScale = widthRatio;
            this.yPrevScale = heightRatio;
        }
    }
}
