/*
 * A 2D drawable that draws nothing in Draw. In debug-line mode it outlines its Transform2D
 * rectangle in orange and marks a point in red at the entity's draw order. The constructors chain
 * to the named one, which increments a static counter used to build default names.
 */
using System;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Managers;

namespace Last_Move.Components
{
    internal class AlphaPanelControlRenderer : Drawable2D
    {
        /// <summary>
        /// Shared by all instances. The default name uses the value before the increment, so the
        /// first two become PanelRenderer0 and PanelRenderer1.
        /// </summary>
        static int instances = 0;

        [RequiredComponent]
        public Transform2D Transform2D;


        public AlphaPanelControlRenderer() : this(new RenderLayer(new RenderLayerDescription()))
        {
        }


        public AlphaPanelControlRenderer(RenderLayer layerType) : this(string.Concat("PanelRenderer", instances.ToString()), layerType)
        {
        }

        public AlphaPanelControlRenderer(string name, RenderLayer layerType) : base(name, layerType.Id)
        {
            instances++;
        }

        public override void Draw(TimeSpan gameTime)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        protected override void DrawDebugLines()
        {
            base.DrawDebugLines();
            this.RenderManager.LineBatch2D.DrawRectangle(this.Transform2D.Rectangle, Color.Orange, this.Transform2D.DrawOrder);
            this.RenderManager.LineBatch2D.DrawPoint(this.Transform2D.Rectangle.Location + this.Transform2D.Origin, 10f, Color.Red, this.Transform2D.DrawOrder);
        }
    }
}
