/*
 * Shows how many of a pack's levels are perfected, as a bar whose local X scale animates toward a
 * target, and locks or unlocks the pack's secret level. updateProgressBar tints the bar, counts
 * perfected levels from saved scores, updates the secretLevel entity's SetSecretLevelBehavior,
 * then starts a 1 s PropertyAnimation. Update copies that animation's Value into LocalXScale each
 * frame. Initialize runs this for pack 0, so secretLevel must be set before then.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using Last_Move.Components;
    using Last_Move.Levels;
    using WaveEngine.Common.Graphics;
    using WaveEngine.Common.Math;
    using WaveEngine.Components.Animation;
    using WaveEngine.Components.Graphics2D;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Animation;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Managers;
    using WaveEngine.Framework.Services;

    /// <summary>
    /// TopPanelProgressBar behavior.
    /// </summary>
    internal class TopPanelProgressBarBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;
        [RequiredComponent]
        private Sprite sprite = null;

        public Entity secretLevel;
        public Entity topPanel;

        private PropertyAnimation animation;

        /// <summary>
        /// The target scale is a share of this width for each perfected level.
        /// </summary>
        private int width = 792;
        private int progress;

        protected override void Initialize()
        {
            base.Initialize();

            this.updateProgressBar(0);
        }

        protected override void Update(TimeSpan gameTime)
        {
            if (this.animation != null)
            {
                this.transform2d.LocalXScale = this.animation.Value;
            }
        }
        public void updateProgressBar(int pack)
        {
            // Packs 0 to 5 each get their own tint. Any other index keeps the previous tint.
            switch (pack)
            {
                case 0:
                    this.sprite.TintColor = new WaveEngine.Common.Graphics.Color("#ffbf3eff");
                    break;
                case 1:
                    this.sprite.TintColor = new WaveEngine.Common.Graphics.Color("#ffe95dff");
                    break;
                case 2:
                    this.sprite.TintColor = new WaveEngine.Common.Graphics.Color("#bcd35fff");
                    break;
                case 3:
                    this.sprite.TintColor = new WaveEngine.Common.Graphics.Color("#46f4d0ff");
                    break;
                case 4:
                    this.sprite.TintColor = new WaveEngine.Common.Graphics.Color("#6fcdffff");
                    break;
                case 5:
                    this.sprite.TintColor = new WaveEngine.Common.Graphics.Color("#558dffff");
                    break;
            }

            // The bar counts one level fewer than the pack holds.
            int total = LevelsInfo.packs[pack].levels.Length - 1;
            int howManyLevelsArePerfect = this.returnHowManyLevelsArePerfect(pack);

            // If every level, including the extra one, is perfect, the count is brought back down
            // to total.
            howManyLevelsArePerfect = howManyLevelsArePerfect > total ? howManyLevelsArePerfect - 1 : howManyLevelsArePerfect;

            this.secretLevel.FindComponent<SetSecretLevelBehavior>(true).updateTransform(pack);

            // Reaching total unlocks the secret level and adds one more step. For example, a total
            // of 9 with 9 perfect gives 10 steps.
            if (howManyLevelsArePerfect == total)
            {
                howManyLevelsArePerfect++;
                this.secretLevel.FindComponent<SetSecretLevelBehavior>(true).unlockLevel();
            }
            else
            {
                this.secretLevel.FindComponent<SetSecretLevelBehavior>(true).lockLevel();
            }

            // A pack with a single level gives a total of 0, and the bar is then left unchanged.
            if (total > 0)
            {
                // The integer division happens first. With 13 levels, total is 12 and 792 / 12 =
                // 66 per step, so 5 perfect gives 330. With a total of 7, each step is 113.
                this.progress = width / total * howManyLevelsArePerfect;

                this.changeXScale(this.transform2d.LocalXScale, this.progress, 1000);
            }
        }

        /// <summary>
        /// Replacing the field makes Update follow the new animation, starting from the current
        /// scale.
        /// </summary>
        private void changeXScale(float from, float to, int time)
        {
            this.animation = new Components.PropertyAnimation(this.Owner, from, to, TimeSpan.FromMilliseconds(time));
            this.animation.Completed += (s, e) =>
            {
            };

            this.animation.BeginAnimation();
        }

        public int returnHowManyLevelsArePerfect(int pack)
        {
            int result = 0;

            foreach (var level in LevelsInfo.packs[pack].levels)
            {
                result += this.returnIfLevelIsPerfected(level, pack);
            }

            return result;
        }

        private int returnIfLevelIsPerfected(LevelsInfo.LevelInfo level, int levelPackIndex)
        {
            var game = WaveEngine.Framework.Game.Current as Last_Move.Game;

            int movesDone = game.GameState.LevelsScores.GetLevelScore(level.id, levelPackIndex);
            int maxOfMoves = level.maxMovesForGem;

            // A saved score of 0 never counts. Otherwise, a level is perfect when its moves stay
            // within maxMovesForGem.
            if (movesDone > 0 && movesDone <= maxOfMoves)
            {
                return 1;
            }

            return 0;
        }
    }
}
