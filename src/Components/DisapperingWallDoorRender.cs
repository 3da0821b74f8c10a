using System;
using Last_Move.LevelItems;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;

namespace Last_Move.Components
{
    /// <summary>
    /// DISAPPEARING WALL DOOR RENDER: like TeleportRender, a replica of SpriteRenderer. It draws only
    /// the part of a door that has slid into its tile, DisapperingWallDoorBehavior.Offset pixels (0
    /// closed, 75 open): the right end of the left door and the left end of the right door.
    /// </summary>
    internal class DisapperingWallDoorRender : Drawable2D
    {
        private static int instances;

        [RequiredComponent]
        public DisapperingWallDoorBehavior behavior;

        [RequiredComponent]
        public Transform2D Transform2D;

        [RequiredComponent(false)]
        public Sprite Sprite;

        public DisapperingWallDoorRender() : base("DisapperingWallDoorRender" + instances++, DefaultLayers.Alpha)
        {
        }

        public override void Draw(TimeSpan gameTime)
        {
            if (this.Sprite.Texture == null || this.Transform2D.GlobalOpacity <= 0.001f)
            {
                return;
            }

            int textureWidth = this.Sprite.Texture.Width;
            int width = Math.Min(Math.Max(this.behavior.Offset, 0), textureWidth);
            if (width == 0)
            {
                return;
            }

            Color color = this.Sprite.TintColor * this.Transform2D.GlobalOpacity;
            Matrix worldMatrix = this.Transform2D.WorldTransform;
            Vector2 origin = this.Transform2D.Origin;
            var source = this.behavior.isLeft
                ? new Rectangle(textureWidth - width, 0, width, this.Sprite.Texture.Height)
                : new Rectangle(0, 0, width, this.Sprite.Texture.Height);
            this.layer.SpriteBatch.Draw(this.Sprite.Texture, source, ref color, ref origin, this.Transform2D.Effect, ref worldMatrix, this.Transform2D.DrawOrder, SamplerStates.AnisotropicClamp);
        }
    }
}
