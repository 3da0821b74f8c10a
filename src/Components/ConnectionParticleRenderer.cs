using System;
using WaveEngine.Common.Math;
using WaveEngine.Components.Particles;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;

namespace Last_Move.Components
{
    /// <summary>
    /// Draws a trigger's connection trail: a line from startPos (the trigger) to endPos (the item it
    /// links), both in screen coordinates, in the colour of the emitter's particles.
    /// </summary>
    class ConnectionParticleRenderer : Drawable2D
    {
        private static int instances;

        [RequiredComponent]
        private Transform2D transform2D = null;

        [RequiredComponent]
        private ParticleSystem2D particleSystem = null;

        public Vector2 startPos;

        public Vector2 endPos;

        public ConnectionParticleRenderer() : base("ConnectionParticleRenderer" + instances++, DefaultLayers.Alpha)
        {
        }

        public override void Draw(TimeSpan gameTime)
        {
            this.RenderManager.LineBatch2D.DrawLine(this.startPos, this.endPos, this.particleSystem.MinColor * this.transform2D.GlobalOpacity, this.transform2D.DrawOrder);
        }
    }
}
