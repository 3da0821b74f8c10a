/*
 * Turns touch gestures on an entity into two callbacks. Pressed fires on every press that
 * TouchGestures reports. Released reports whether the touch was lifted inside the entity's
 * on-screen bounds, which are worked out from its Transform2D. Callers assign the Action
 * properties, and Initialize hooks up the gesture handlers.
 */
using System;
using WaveEngine.Common.Math;
using WaveEngine.Components.Gestures;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Physics2D;

namespace Last_Move.Input
{
    /// <summary>
    /// InterfaceInput component allow to get the point where the user touches the screen.
    /// </summary>
    internal class InterfaceInput : Component
    {
        /// <summary>
        /// The 2d transform component
        /// </summary>
        [RequiredComponent]
        private Transform2D transform2d = null;

        /// <summary>
        /// The touch gestures
        /// </summary>
        [RequiredComponent]
        private TouchGestures gestures = null;

        /// <summary>
        /// The entity must also carry a RectangleCollider2D, since this field is marked as a
        /// required component.
        /// </summary>
        [RequiredComponent]
        private RectangleCollider2D collider = null;

        /// <summary>
        /// Gets the rectangle bounds
        /// </summary>
        private RectangleF Rectangle
        {
            get
            {
                // Left and top come from subtracting the scaled size times the origin from the
                // position, and every value is cut down to an int. Example: X 300, width 100,
                // XScale 2 and origin 0.5 give left 300 - 100 = 200 and width 200.
                return new RectangleF(
                            (float)((int)(this.transform2d.Position.X - (this.transform2d.Rectangle.Width * this.transform2d.XScale * this.transform2d.Origin.X))),
                            (float)((int)(this.transform2d.Position.Y - (this.transform2d.Rectangle.Height * this.transform2d.YScale * this.transform2d.Origin.Y))),
                            (float)((int)(this.transform2d.Rectangle.Width * this.transform2d.XScale)),
                            (float)((int)(this.transform2d.Rectangle.Height * this.transform2d.YScale)));
            }
        }

        /// <summary>
        /// Users such as TriggerShowConnectionsButton assign this rather than add to it, so a later
        /// assignment replaces an earlier one. When it is null the event is ignored.
        /// </summary>
        public Action Pressed { get; set; }
        public Action<bool> Released { get; set; }

        protected override void Initialize()
        {
            base.Initialize();

            this.gestures.TouchPressed += this.Gestures_TouchPressed;
            this.gestures.TouchReleased += this.Gestures_TouchReleased;
        }

        private void Gestures_TouchReleased(object sender, GestureEventArgs e)
        {
            // The touch point becomes a 1x1 rectangle so the bounds test can use
            // RectangleF.Intersects. True is passed when the lift lands inside the bounds and
            // false otherwise, so a caller can tell a finished tap from a touch that ended
            // elsewhere.
            if (this.Rectangle.Intersects(new RectangleF(
                    e.GestureSample.Position.X,
                    e.GestureSample.Position.Y,
                    1,
                    1)))
            {
                this.Released?.Invoke(true);
            }
            else
            {
                this.Released?.Invoke(false);
            }
        }

        private void Gestures_TouchPressed(object sender, GestureEventArgs e)
        {
            this.Pressed?.Invoke();
        }
    }
}
