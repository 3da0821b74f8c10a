/*
 * Turns arrow-key and space presses into callbacks, once per press. Each Update compares the
 * current keyboard state with the one saved on the previous frame. It fires an action only when a
 * key changes from Release to Pressed, so holding a key does not repeat it.
 */
using System;
using WaveEngine.Common.Input;
using WaveEngine.Framework;
using WaveEngine.Framework.Services;

namespace Last_Move.Input
{
    class KeyboardBehavior : Behavior
    {
        public Action ActionUp;
        public Action ActionDown;
        public Action ActionLeft;
        public Action ActionRight;
        public Action ActionPause;

        KeyboardState previousKeyboardState;

        protected override void Update(TimeSpan gameTime)
        {
            KeyboardState currentKeyboardState = WaveServices.Input.KeyboardState;

            // The checks are independent: several keys pressed in the same frame fire in the order
            // up, down, left, right, pause, and unset actions are skipped.
            if (currentKeyboardState.Up == ButtonState.Pressed && previousKeyboardState.Up == ButtonState.Release)
            {
                if (ActionUp != null)
                {
                    ActionUp();
                }
            }
            if (currentKeyboardState.Down == ButtonState.Pressed && previousKeyboardState.Down == ButtonState.Release)
            {
                if (ActionDown != null)
                {
                    ActionDown();
                }
            }
            if (currentKeyboardState.Left == ButtonState.Pressed && previousKeyboardState.Left == ButtonState.Release)
            {
                if (ActionLeft != null)
                {
                    ActionLeft();
                }
            }
            if (currentKeyboardState.Right == ButtonState.Pressed && previousKeyboardState.Right == ButtonState.Release)
            {
                if (ActionRight != null)
                {
                    ActionRight();
                }
            }
            if (currentKeyboardState.Space == ButtonState.Pressed && previousKeyboardState.Space == ButtonState.Release)
            {
                if (ActionPause != null)
                {
                    ActionPause();
                }
            }

            // Saved after all checks, so the next frame compares against this frame's state.
            this.previousKeyboardState = currentKeyboardState;
        }
    }
}
