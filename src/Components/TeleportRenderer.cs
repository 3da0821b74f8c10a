/*
 * Draws a teleport door part's sprite, cropping the texture's source rectangle by the door
 * behavior's offset so the part looks partly hidden along one edge. Draw reads behavior.part and
 * behavior.offSet on every frame. Parts 0 and 3 move the rectangle's start as well as shrinking
 * it, parts 1 and 2 only shrink it, and any other part draws the full texture. Sprites with a
 * material are not drawn, and disposal releases the sprite.
 */
using System;
using System.Runtime.Serialization;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Components.Graphics2D;
using Last_Move.LevelItems;
using WaveEngine.Common.Attributes;

namespace Last_Move.Components
{
    /// <summary>
    /// TELEPORT RENDER: This class is replica of SpriteRenderer, it is use to include variations draw mode depending of teleport door parts. 
    /// There are multiple parts door: 0 = Up door part, 1 = Left door part, 2 = Down door part, 3 = Right door part,  4 = Center door part. 
    /// </summary>
    internal partial class TeleportRender : Drawable2D
    {

        /// <summary>
        /// Supplies the part index and the offSet amount that Draw reads on every frame.
        /// </summary>
        [RequiredComponent]
        public TeleportDoorBehavior behavior;
        private static int instances;

        [WaveEngine.Framework.RequiredComponent]
        public Transform2D Transform2D;

        [WaveEngine.Framework.RequiredComponent(false)]

        public Sprite Sprite;
        [DataMember]
        public AddressMode SamplerMode { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TeleportRender"/> class.
        /// </summary>
        public TeleportRender()
            : this(2, AddressMode.ClampToEdge)
        {
        }


        /// <summary>
        /// Scratch values that hold the negated behavior offset; they are reset to zero and
        /// recomputed on each Draw for parts 0 to 3, so nothing carries between frames.
        /// </summary>
        int offSetX;
        int offSetY;

        protected override void DefaultValues()
        {
            base.DefaultValues();
            this.offSetX = 0;
            this.offSetY = 0;
            this.SamplerMode = AddressMode.ClampToEdge;
        }

        public override void Draw(TimeSpan gameTime)
        {
            // With neither a texture nor a material there is nothing to draw.
            if (this.Sprite.Texture == null && this.Sprite.Material == null)
            {
                return;
            }

            if (this.Transform2D.GlobalOpacity <= 0.001f)
            {
                return;
            }

            // When debug lines are on, the sprite is ghosted at 0.2 opacity whatever its own
            // opacity.
            float globalOpacity = this.RenderManager.DebugLines ? 0.2f : this.Transform2D.GlobalOpacity;
            Color color = this.Sprite.TintColor * globalOpacity;
            Matrix worldMatrix = this.Transform2D.WorldTransform;
            Vector2 origin = this.Transform2D.Origin;

            // Only material-less sprites are drawn; a sprite with a material is skipped entirely.
            if (this.Sprite.Material == null)
            {
               if(behavior.part==0 || behavior.part == 3)
                {
                    this.offSetX = 0;
                    this.offSetY = 0;
                    // Negating twice makes the rectangle start offSet units in: with offSet 10 and
                    // height 100, part 0 gets y 10 and height 90, trimming the top; part 3 trims
                    // the left the same way.
                    switch (behavior.part)
                    {
                        case 0:
                            this.offSetY = this.behavior.offSet * -1;
                            break;
                        case 3:
                            this.offSetX = this.behavior.offSet * -1;
                            break;
                    }

                    this.layer.SpriteBatch.Draw(
                    this.Sprite.Texture,
                    new Rectangle(this.offSetX * -1,this.offSetY * -1, (int)this.Transform2D.Rectangle.Width + this.offSetX, (int)(this.Transform2D.Rectangle.Height + this.offSetY)),
                    ref color,
                    ref origin,
                    this.Transform2D.Effect,
                    ref worldMatrix,
                    this.Transform2D.DrawOrder,
                    SamplerStates.AnisotropicClamp);
                }else if (behavior.part == 1 || behavior.part == 2)
                {
                    this.offSetX = 0;
                    this.offSetY = 0;
                    // Parts 1 and 2 keep the start at 0,0 and only shrink the size, so part 1
                    // trims the right edge and part 2 the bottom; offSet 10 on width 100 leaves
                    // width 90.
                    switch (behavior.part)
                    {
                        case 1:
                            this.offSetX = this.behavior.offSet * -1;
                            break;
                        case 2:
                            this.offSetY = this.behavior.offSet * -1;
                            break;
                    }


                    this.layer.SpriteBatch.Draw(
                    this.Sprite.Texture,
                    new Rectangle(0,0, (int)this.Transform2D.Rectangle.Width+this.offSetX, (int)this.Transform2D.Rectangle.Height+ this.offSetY),
                    ref color,
                    ref origin,
                    this.Transform2D.Effect,
                    ref worldMatrix,
                    this.Transform2D.DrawOrder,
                    SamplerStates.AnisotropicClamp);

                }
                else
                {
                    // Part 4 and any other value draw the whole texture with no source rectangle.
                    this.layer.SpriteBatch.Draw(
                    this.Sprite.Texture,
                    null,
                    ref color,
                    ref origin,
                    this.Transform2D.Effect,
                    ref worldMatrix,
                    this.Transform2D.DrawOrder,
                    SamplerStates.AnisotropicClamp);
                }

            }
            
        }

        /// <summary>
        /// Releases the resources of the Component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.Sprite != null)
                {
                    this.Sprite.Dispose();
                }
            }
        }
    }
}
