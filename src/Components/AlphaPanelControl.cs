/*
 * Lays out a UI control, then hands its own rectangle to each direct child entity holding another
 * AlphaPanelControl, so nested panels arrange recursively.
 */
using WaveEngine.Common.Graphics;
using WaveEngine.Framework.UI;
using WaveEngine.Framework.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Framework;

namespace Last_Move.Components
{
    partial class AlphaPanelControl : Control
    {
        private static int instances;
        public AlphaPanelControl() : this(100, 100)
        {
        }
        public override void Arrange(RectangleF finalSize)
        {
            base.Arrange(finalSize);
            // Children get this panel's Transform2D rectangle, not finalSize, and each repeats
            // this pass for its own children.
            foreach (Entity ent in Owner.ChildEntities)
            {
                AlphaPanelControl panel = ent.FindComponent<AlphaPanelControl>(false);
                if(panel != null)
                    panel.Arrange(Transform2D.Rectangle);               
            }
        }
        protected override void Dispose(bool disposing)
        {
            
        }
    }
}
