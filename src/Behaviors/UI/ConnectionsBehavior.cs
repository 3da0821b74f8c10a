/*
 * Each frame, Update calls SetTransform2d, whose body is empty, so the entity's transform is left
 * as it is. The Transform2D is still required on the entity for the behavior to attach.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using WaveEngine.Common.Math;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;

    /// <summary>
    /// Connections behavior.
    /// </summary>
    internal class ConnectionsBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        private Vector2 basePosition;

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Update(TimeSpan gameTime)
        {
            this.SetTransform2d();
        }

        protected void SetTransform2d()
        {
        }
    }
}
