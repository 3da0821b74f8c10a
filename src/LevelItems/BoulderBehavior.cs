/*
 * Drives a boulder's reaction to a push. It plays a sound and animates the root transform one tile
 * in the push direction. It then moves the boulder's cell in the level's ActionItems grid and
 * notifies the floor item under the old and new cells. MoveTeleport arms a one-shot TeleportMove
 * callback; the next completed push animation runs it to shrink, shift and regrow the boulder, and
 * it clears itself when done. OnSlime and SlimeStuck fade the slime overlay in Slime, which
 * Boulder assigns when it creates its entities.
 */
using System;
using System.Collections.Generic;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.GameActions;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;
using WaveEngine.Framework.Sound;

namespace Last_Move.LevelItems
{
    public class BoulderBehavior : Behavior
    {
        /// <summary>
        /// Injected by the engine from the owner entity; every movement animation here writes to
        /// its LocalPosition.
        /// </summary>
        [RequiredComponent]
        private Transform2D transform2d;
        private Boulder boulder;
        public Boulder Boulder
        {
            get { return boulder; }
            set { boulder = value; }
        }
        public Entity Slime { get; set; }
        /// <summary>
        /// Set by MoveTeleport and run by the next push animation's Completed handler; the second
        /// argument is a callback that clears this field once the teleport sequence ends.
        /// </summary>
        public Action<Transform2D, Action> TeleportMove;
        protected override void Initialize()
        {
            base.Initialize();
            // Both effect sounds are registered once per behavior instance so PlaySound can play
            // them later.
            soundBank = new SoundBank(Assets);
            teleportSound = new SoundInfo(@"Content/Assets/Sounds/Effects/GemTeleportLowerAmplitude.wav");
            boulderSound = new SoundInfo(@"Content/Assets/Sounds/Effects/NFF-moving-block.wav");
            soundBank.Add(teleportSound);
            soundBank.Add(boulderSound);
            WaveServices.SoundPlayer.RegisterSoundBank(soundBank);
        }
        protected override void Update(TimeSpan gameTime)
        {

        }
        SoundBank soundBank;
        SoundInfo teleportSound;
        SoundInfo boulderSound;
        public Entity templateEntity;
        /// <summary>
        /// The new cell is indexed directly once the offset is applied, with no bounds or blocking
        /// checks here, so the push must already have been judged legal.
        /// </summary>
        public void Pushed(Level level, List<ActiveItem> activeItems, LevelLogic.MovingDirection direction)
        {
            int offsetX = 0, offsetY = 0;
            PlaySound(boulderSound);
            // Any other direction value leaves both offsets at 0, so the boulder animates in place
            // and is written back into its own cell.
            switch (direction)
            {
                case LevelLogic.MovingDirection.Up:
                    offsetY = -1;
                    break;
                case LevelLogic.MovingDirection.Down:
                    offsetY = 1;
                    break;
                case LevelLogic.MovingDirection.Left:
                    offsetX = -1;
                    break;
                case LevelLogic.MovingDirection.Right:
                    offsetX = 1;
                    break;
            }
            // Example: pushing Right from local position (300, 450) tweens to (450, 450) over 220
            // ms with cubic ease-out, so one grid cell spans 150 pixels.
            var vector2Animation = new Vector2AnimationGameAction(this.Owner, transform2d.LocalPosition, transform2d.LocalPosition + new Vector2(offsetX * 150, offsetY * 150), TimeSpan.FromMilliseconds(220), EaseFunction.CubicOutEase, value =>
            {
                transform2d.LocalPosition = value;
            });
            // When the tween ends, an armed teleport runs; the null-conditional makes this a no-op
            // when MoveTeleport was not called.
            vector2Animation.Completed += (action) =>
              {
                  TeleportMove?.Invoke(transform2d, () => { TeleportMove = null; });

              };
            // The tween starts after a 110 ms wait, but the grid bookkeeping below runs at once,
            // so level state changes before the boulder visibly moves.
            GameActionFactory.ContinueWith(new WaitGameAction(TimeSpan.FromMilliseconds(110)), vector2Animation).Run();
            // The old cell is checked before X and Y change, so a pressure plate is told the gem
            // left it.
            if (level.LevelItems[boulder.X, boulder.Y] is PressurePlate)
            {
                (level.LevelItems[boulder.X, boulder.Y] as PressurePlate).Entity.FindComponent<PressurePlateBehavior>().GemFrom(level);
            }
            // Clearing the old cell and writing the new one keeps ActionItems in step with the
            // boulder's X and Y.
            level.ActionItems[boulder.X, boulder.Y] = null;
            boulder.X += offsetX;
            boulder.Y += offsetY;
            level.ActionItems[boulder.X, boulder.Y] = boulder;
            // Each branch returns, so at most one floor handler runs for the new cell, in this
            // order of checks.
            if (level.LevelItems[boulder.X, boulder.Y] is Switch)
            {
                (level.LevelItems[boulder.X, boulder.Y] as Switch).Entity.FindComponent<SwitchBehavior>().GemOn(level);
                return;
            }
            if (level.LevelItems[boulder.X, boulder.Y] is PressurePlate)
            {
                (level.LevelItems[boulder.X, boulder.Y] as PressurePlate).Entity.FindComponent<PressurePlateBehavior>().GemOn(level);
                return;
            }
            // A crack under the new cell loses one step through MovedFrom, which also advances its
            // animation.
            if (level.LevelItems[boulder.X, boulder.Y] is Crack)
            {
                (level.LevelItems[boulder.X, boulder.Y] as Crack).Entity.FindComponent<CrackBehavior>().MovedFrom();
                return;
            }
            if (level.LevelItems[boulder.X, boulder.Y] is EndGemSwapper)
            {
                (level.LevelItems[boulder.X, boulder.Y] as EndGemSwapper).Entity.FindComponent<EndGemSwapperBehavior>().GemOn(level, activeItems);
                return;
            }
            if (level.LevelItems[boulder.X, boulder.Y] is Teleport)
            {
                (level.LevelItems[boulder.X, boulder.Y] as Teleport).Entity.FindComponent<TeleportBehavior>().BoulderOn(level, boulder);
                return;
            }
            // The slime item is told something arrived, and the boulder's own slime overlay fades
            // in.
            if (level.LevelItems[boulder.X, boulder.Y] is Slime)
            {
                (level.LevelItems[boulder.X, boulder.Y] as Slime).Behavior.ItemOn();
                OnSlime();
                return;
            }
        }
        /// <summary>
        /// Fades the overlay from 0 to 1 over 220 ms after the same 110 ms delay used in Pushed, so
        /// the fade starts together with the move.
        /// </summary>
        public void OnSlime()
        {
            var fade = new FloatAnimationGameAction(this.Slime, 0, 1, TimeSpan.FromMilliseconds(220), EaseFunction.QuadraticInOutEase, value =>
            {
                Slime.FindComponent<Transform2D>().Opacity = value;
            });
            GameActionFactory.ContinueWith(new WaitGameAction(TimeSpan.FromMilliseconds(110)), fade).Run();

        }
        /// <summary>
        /// Plays a blocked-push nudge: after 110 ms it moves 20 pixels toward the direction, then
        /// springs back with a back-in ease while the slime overlay fades from 1 to 0 over 220 ms.
        /// </summary>
        public void SlimeStuck(LevelLogic.MovingDirection direction)
        {
            var dir = LevelLogic.GetDirectionVector(direction);
            var moveForward = new Vector2AnimationGameAction(this.Owner, transform2d.LocalPosition, transform2d.LocalPosition + dir * 20, TimeSpan.FromMilliseconds(110), EaseFunction.None, value =>
            {
                transform2d.LocalPosition = value;
            });
            moveForward.Completed += action =>
               {
                   new Vector2AnimationGameAction(this.Owner, transform2d.LocalPosition, transform2d.LocalPosition - dir * 20, TimeSpan.FromMilliseconds(110), EaseFunction.BackInEase, value =>
                   {
                       transform2d.LocalPosition = value;
                   }).Run();
                   new FloatAnimationGameAction(this.Slime, 1, 0, TimeSpan.FromMilliseconds(220), EaseFunction.CircleInEase, value =>
                   {
                       Slime.FindComponent<Transform2D>().Opacity = value;
                   }).Run();
               };
            GameActionFactory.ContinueWith(new WaitGameAction(TimeSpan.FromMilliseconds(110)), moveForward).Run();
        }
        /// <summary>
        /// Only stores the callback; nothing moves until the next push animation completes. The
        /// offsets are subtracted, so positive values move the boulder left or up in local pixels.
        /// </summary>
        public void MoveTeleport(int offsetX, int offsetY)
        {
            TeleportMove = (transform2d, completed) =>
            {
                PlaySound(teleportSound);
                // Scale to 0, relocate while invisible, then scale back to 1; each stage waits for
                // the previous 500 ms action to complete, about 1000 ms in total.
                ScaleDown(() =>
                {
                    transform2d.LocalX -= offsetX;
                    transform2d.LocalY -= offsetY;
                    ScaleUp(() => { completed(); });
                });
            };
        }
        protected void PlaySound(SoundInfo sound)
        {
            // Plays only when the game's sound option is on, at volume 0.08.
            if ((Game.Current as Last_Move.Game).GameState.Options.IsSound)
                WaveServices.SoundPlayer.Play(sound).Volume = 0.08f;
        }
        private void ScaleUp(Action completed)
        {
            var action = new ScaleTo2DGameAction(this.Owner, new Vector2(1), TimeSpan.FromMilliseconds(500), EaseFunction.CubicOutEase);
            action.Completed += (a) => { completed(); };
            action.Run();
        }
        private void ScaleDown(Action completed)
        {
            var action = new ScaleTo2DGameAction(this.Owner, new Vector2(0), TimeSpan.FromMilliseconds(500), EaseFunction.CubicOutEase);
            action.Completed += (a) => { completed(); };
            action.Run();
        }
    }
}
