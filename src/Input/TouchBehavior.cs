/*
 * Reads the first touch point each frame and reports swipes in four directions or taps. A press
 * records the start point, and the latest position is tracked while the touch lasts. Once no touch
 * remains, the total movement decides the outcome: the larger axis wins, and more than 50 units
 * along it counts as a swipe, otherwise a tap at the end point.
 */
using System;
using WaveEngine.Common.Input;
using WaveEngine.Common.Math;
using WaveEngine.Framework;
using WaveEngine.Framework.Services;

namespace Last_Move.Input
{
    class TouchBehavior : Behavior
    {
        public Action ActionUp;
        public Action ActionDown;
        public Action ActionLeft;
        public Action ActionRight;
        public Action<Rectangle, bool> ActionTapped;

        TouchLocation previousTouch;
        Vector2 startPosition;
        Vector2 endPosition;
        /// <summary>
        /// True from the first Pressed touch until a frame with no touches; it keeps a later
        /// Pressed state from moving the start point.
        /// </summary>
        private bool moving;

        protected override void Update(TimeSpan gameTime)
        {
            if (WaveServices.Input.TouchPanelState.Count > 0)
            {
                var touch = WaveServices.Input.TouchPanelState[0];

                if(touch.State == TouchLocationState.Pressed && !moving)
                {
                    this.startPosition = touch.Position;
                    this.moving = true;
                }

                // A touch in Released state reports a tap at once with false. The end-of-gesture
                // report below passes true, so a caller can see both for one short touch and tell
                // them apart by the flag.
                if (touch.State == TouchLocationState.Released)
                {
                    var rectangle = new Rectangle((int)touch.Position.X, (int)touch.Position.Y, 1, 1);

                    ActionTapped?.Invoke(rectangle, false);
                }

                this.endPosition = touch.Position;
            } else
            {
                if (moving)
                {
                    // Example: start (100, 100) and end (30, 120) give (-70, 20); X dominates and
                    // 70 > 50, so ActionLeft fires. Equal magnitudes take the vertical branch.
                    var movementTotal = this.endPosition - this.startPosition;

                    if (Math.Abs(movementTotal.X) > Math.Abs(movementTotal.Y))
                    {
                        if (Math.Abs(movementTotal.X) > 50)
                        {
                            if (movementTotal.X < 0)
                            {
                                ActionLeft?.Invoke();
                            }
                            else
                            {
                                ActionRight?.Invoke();
                            }
                        } else
                        {
                            var rectangle = new Rectangle((int)this.endPosition.X, (int)this.endPosition.Y, 1, 1);

                            ActionTapped?.Invoke(rectangle, true);
                        }
                    }
                    else
                    {
                        if (Math.Abs(movementTotal.Y) > 50)
                        {
                            // Negative Y movement maps to ActionUp and positive to ActionDown.
                            if (movementTotal.Y < 0)
                            {
                                ActionUp?.Invoke();
                            }
                            else
                            {
                                ActionDown?.Invoke();
                            }
                        } else
                        {
                            var rectangle = new Rectangle((int)this.endPosition.X, (int)this.endPosition.Y, 1, 1);

                            ActionTapped?.Invoke(rectangle, true);
                        }
                    }

                    this.moving = false;
                }
            }

        }
    }
}
