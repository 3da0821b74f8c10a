/*
 * Builds a text element out of an Entity that carries three components created with the block: a
 * Transform2D for placement, opacity and draw order, an AlphaPanelControl starting at 100 x 30 for
 * the text area, and an AlphaTextBlockRenderer. Text, FontPath, Foreground, Width and DrawOrder
 * pass straight through to those components, so a change shows on the next draw. The renderer
 * reaches the same transform and panel through its required components once attached. Each Draw
 * then hands the text, area, colour and world transform to the layer's sprite batch.
 */
using System;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Components.UI;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.UI;

namespace Last_Move.Components
{
    /// <summary>
    /// Text element used like the engine's TextBlock. Its Entity carries a Transform2D, an
    /// AlphaPanelControl that sizes it (Width wide, one 30-unit line high) and a renderer that draws
    /// the text on the Alpha layer, so it sorts with the sprites by draw order.
    /// </summary>
    class AlphaTextBlock
    {
        /// <summary>
        /// Shared by every block; the parameterless constructor reads it for the name, so the first
        /// unnamed block is AlphaTextBlock0, and blocks given their own name still raise it.
        /// </summary>
        private static int instances;

        private readonly Transform2D transform2D = new Transform2D();

        private readonly AlphaPanelControl panel = new AlphaPanelControl(100, 30);

        private readonly AlphaTextBlockRenderer renderer = new AlphaTextBlockRenderer();

        public AlphaTextBlock() : this("AlphaTextBlock" + instances)
        {
        }

        public AlphaTextBlock(string name)
        {
            instances++;
            this.Entity = new Entity(name)
                .AddComponent(this.transform2D)
                .AddComponent(this.panel)
                .AddComponent(this.renderer);
        }

        public Entity Entity { get; }

        public string Text
        {
            get => this.renderer.Text;
            set => this.renderer.Text = value;
        }

        public string FontPath
        {
            get => this.renderer.FontPath;
            set => this.renderer.FontPath = value;
        }

        public Color Foreground
        {
            get => this.renderer.Foreground;
            set => this.renderer.Foreground = value;
        }

        public TextAlignment TextAlignment { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public float Width
        {
            get => this.panel.Width;
            set => this.panel.Width = value;
        }

        public Thickness Margin { get; set; }

        public float LineSpacing { get; set; }

        public float DrawOrder
        {
            get => this.transform2D.DrawOrder;
            set => this.transform2D.DrawOrder = value;
        }
    }

    /// <summary>
    /// Draws an AlphaTextBlock's text over its panel's size, placed by the entity's Transform2D.
    /// </summary>
    class AlphaTextBlockRenderer : Drawable2D
    {
        private static int instances;

        [RequiredComponent]
        private Transform2D transform2D = null;

        [RequiredComponent]
        private AlphaPanelControl panel = null;

        public AlphaTextBlockRenderer() : base("AlphaTextBlockRenderer" + instances++, DefaultLayers.Alpha)
        {
        }

        public string Text { get; set; }

        public string FontPath { get; set; }

        public Color Foreground { get; set; } = Color.White;

        public override void Draw(TimeSpan gameTime)
        {
            // Null or empty text draws nothing, so a new block, whose Text starts null, stays
            // invisible until Text is set.
            if (string.IsNullOrEmpty(this.Text))
            {
                return;
            }

            // Scaling by GlobalOpacity fades the text together with the entity and its parents, so
            // a fade on the transform also fades the text.
            Color color = this.Foreground * this.transform2D.GlobalOpacity;
            Vector2 origin = this.transform2D.Origin;
            Matrix worldMatrix = this.transform2D.WorldTransform;
            // The panel's Width and Height bound the text (100 x 30 unless Width is changed), and
            // the transform's DrawOrder sorts it among the Alpha layer's sprites.
            this.layer.SpriteBatch.DrawString(this.FontPath, this.Text, new Vector2(this.panel.Width, this.panel.Height), ref color, ref origin, ref worldMatrix, this.transform2D.DrawOrder);
        }
    }
}
