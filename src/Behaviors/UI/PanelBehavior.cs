/*
 * Keeps a required Transform2D on the entity and has the same Update, SetTransform2d and ShowPanel
 * shape as the other panels. Every method body here is empty, so the transform is never changed
 * and the callback passed to ShowPanel is not invoked.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using Last_Move.Components;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;

    internal class PanelBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        private PropertyAnimation animation;

        protected override void Initialize()
        {
        }

        protected override void Update(TimeSpan gameTime)
        {
            this.SetTransform2d();
        }

        protected void SetTransform2d()
        {
        }

        public void ShowPanel(Action completed)
        {
        }
    }
}
