/*
 * Keeps the entity's child named "child" turning one full circle every 20 seconds, and on GemOn
 * cycles a level's active end gems through each other's grid cells. GemOn gathers GemEnd items
 * from the level grid, sorts them by descending Id, and moves each into the next one's cell and
 * screen position, with the last wrapping to the first. It then checks every gem: one whose end
 * and start share a cell is marked completed and its start deactivated, and any other is set back
 * to the active animation.
 */
using System;
using System.Collections.Generic;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Components.UI;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Managers;
using WaveEngine.Framework.Services;

namespace Last_Move.LevelItems
{
    public class EndGemSwapperBehavior : Behavior
    {
        private EndGemSwapper endGemSwapper;
        public EndGemSwapper EndGemSwapper { get => endGemSwapper; set => endGemSwapper = value; }
        /// <summary>
        /// Replaced by CreateAnimation on every completed turn, so it refers to the rotation that
        /// is currently running.
        /// </summary>
        WaveEngine.Components.GameActions.RotateTo2DGameAction animation;
        protected override void Initialize()
        {
            base.Initialize();
            CreateAnimation();
        }

        /// <summary>
        /// Turns the child from its current angle to 2π over 20 seconds with sine easing; the
        /// Completed handler makes this repeat.
        /// </summary>
        void CreateAnimation()
        {
            animation = new WaveEngine.Components.GameActions.RotateTo2DGameAction(this.Owner.FindChild("child"), (float)(2 * Math.PI), TimeSpan.FromSeconds(20), WaveEngine.Components.GameActions.EaseFunction.SineInOutEase, false);
            animation.Completed += Animation_Completed;
            animation.Run();
        }

        /// <summary>
        /// Detaches before rebuilding so each finished turn starts exactly one new action and
        /// handlers never pile up. The child is set back to 0, where a full turn looks the same,
        /// so the next action has a turn to make.
        /// </summary>
        private void Animation_Completed(IGameAction obj)
        {
            animation.Completed -= Animation_Completed;
            this.Owner.FindChild("child").FindComponent<Transform2D>().Rotation = 0;
            CreateAnimation();
        }

        public void GemOn(Level level, List<ActiveItem> ActiveLevelItems)
        {
            List<GemEnd> gems = new List<GemEnd>();

            var botton = level.LevelItems.GetUpperBound(0);
            var right = level.LevelItems.GetUpperBound(1);
            for (int i = level.LevelItems.GetLowerBound(0); i <= botton; i++)
            {
                for (int j = level.LevelItems.GetLowerBound(1); j <= right; j++)
                {
                    var item = level.LevelItems[i, j];
                    // An end gem is used only while the first ActiveItem whose Item Id equals the
                    // end's Id is active, so the ends of completed gems stay where they are.
                    if (item is GemEnd && ActiveLevelItems.Find(g => g.Item.Id == (item as GemEnd).Id).IsActive)
                    {
                        gems.Add(item as GemEnd);
                    }
                }
            }

            // Descending Id order fixes the cycle: with Ids 3, 2 and 1, end 3 moves to end 2's
            // cell, end 2 to end 1's cell, and end 1 to end 3's old cell.
            gems.Sort((GemEnd x, GemEnd y) => y.Id - x.Id);
            if (gems.Count > 1)
            {
                // Captured before the loop because gems[0] moves in the first pass; later gems are
                // read before they move, so gems[i + 1] still holds its old cell and position.
                var firstPosition = gems[0].Entity.FindComponent<Transform2D>().Position;
                var firstIndexes = new Vector2(gems[0].X, gems[0].Y);
                for (int i = 0; i < gems.Count; ++i)
                {
                    if (i == gems.Count - 1)
                    {
                        gems[i].X = (int)firstIndexes.X;
                        gems[i].Y = (int)firstIndexes.Y;
                        level.LevelItems[gems[i].X, gems[i].Y] = gems[i];

                        gems[i].ChangePosition(firstPosition);
                    }
                    else
                    {
                        gems[i].X = gems[i + 1].X;
                        gems[i].Y = gems[i + 1].Y;
                        level.LevelItems[gems[i].X, gems[i].Y] = gems[i];
                        gems[i].ChangePosition(gems[i + 1].GetPosition());
                    }
                }

                // Reached only when at least two ends moved; a gem counts as completed when its
                // end's grid indexes equal its start's.
                level.Gems.ForEach((Gem gem) =>
                {
                    if (gem.End != null)
                    {
                        if (gem.End.X == gem.Start.X && gem.End.Y == gem.Start.Y)
                        {
                            gem.End.Entity.FindComponent<Animation2D>().CurrentAnimation = "Completed";
                            ActiveLevelItems.Find(item => item.Item == gem.Start).IsActive = false;
                            // The index passed is the start's place in ActiveLevelItems, which
                            // follows the order in which GemStart entries were added.
                            level.GrayOutCompletedGem?.Invoke(ActiveLevelItems.FindIndex(item => item.Item == gem.Start));
                        }
                        else
                        {
                            gem.End.Entity.FindComponent<Animation2D>().CurrentAnimation = "Active";
                        }
                    }
                });
            }
        }

        protected override void Update(TimeSpan gameTime)
        {

        }
    }
}
