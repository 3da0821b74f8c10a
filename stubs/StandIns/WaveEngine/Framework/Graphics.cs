// Stand-in for WaveEngine 2.x: WaveEngine.Framework.Graphics (transforms, drawables, layers and the
// batches they draw through). Nothing is rendered: each draw call records what it would draw, where.
namespace WaveEngine.Framework.Graphics
{
    using System;
    using System.Collections.Generic;
    using WaveEngine.Common.Graphics;
    using WaveEngine.Common.Math;
    using WaveEngine.Components.Graphics2D;
    using WaveEngine.Framework.Animation;

    /// <summary>
    /// Holds local values; world values come from the parent chain: position = parent position +
    /// parent scale x local position, scale = parent scale x local scale, rotation adds. World units are
    /// screen pixels, origin top-left.
    /// </summary>
    public class Transform2D : Component
    {
        public static readonly DependencyProperty LocalXProperty = DependencyProperty.Register("LocalX", typeof(float), typeof(Transform2D), new PropertyMetadata(0f));

        public static readonly DependencyProperty LocalYProperty = DependencyProperty.Register("LocalY", typeof(float), typeof(Transform2D), new PropertyMetadata(0f));

        public static readonly DependencyProperty OpacityProperty = DependencyProperty.Register("Opacity", typeof(float), typeof(Transform2D), new PropertyMetadata(1f));

        private Vector2 localPosition;

        private Vector2 localScale = new Vector2(1, 1);

        public Vector2 Origin { get; set; }

        /// <summary>
        /// Local; the effective draw order is the sum along the ancestors, lower in front.
        /// </summary>
        public float DrawOrder { get; set; }

        public float Opacity { get; set; } = 1;

        public float GlobalOpacity => this.Opacity * (this.Parent?.GlobalOpacity ?? 1);

        public SpriteEffects Effect { get; set; }

        public Vector2 LocalPosition
        {
            get => this.localPosition;
            set => this.localPosition = value;
        }

        public float LocalX
        {
            get => this.localPosition.X;
            set => this.localPosition.X = value;
        }

        public float LocalY
        {
            get => this.localPosition.Y;
            set => this.localPosition.Y = value;
        }

        public Vector2 LocalScale
        {
            get => this.localScale;
            set => this.localScale = value;
        }

        public float LocalXScale
        {
            get => this.localScale.X;
            set => this.localScale.X = value;
        }

        public float LocalYScale
        {
            get => this.localScale.Y;
            set => this.localScale.Y = value;
        }

        public Vector2 Position
        {
            get
            {
                var parent = this.Parent;
                // The parent's rotation never moves the child in this stub: world position is only
                // parent position plus parent scale times local position, unlike WaveEngine, whose
                // world transform also turns the local position by the parent's rotation.
                return parent == null ? this.localPosition : parent.Position + Multiply(parent.Scale, this.localPosition);
            }

            set
            {
                var parent = this.Parent;
                this.localPosition = parent == null ? value : Divide(value - parent.Position, parent.Scale, this.localPosition);
            }
        }

        public float X
        {
            get => this.Position.X;
            set => this.Position = new Vector2(value, this.Position.Y);
        }

        public float Y
        {
            get => this.Position.Y;
            set => this.Position = new Vector2(this.Position.X, value);
        }

        public Vector2 Scale
        {
            get
            {
                var parent = this.Parent;
                return parent == null ? this.localScale : Multiply(parent.Scale, this.localScale);
            }

            set
            {
                var parent = this.Parent;
                this.localScale = parent == null ? value : Divide(value, parent.Scale, this.localScale);
            }
        }

        public float XScale => this.Scale.X;

        public float YScale => this.Scale.Y;

        public float Rotation
        {
            get => this.LocalRotation + (this.Parent?.Rotation ?? 0);
            set => this.LocalRotation = value - (this.Parent?.Rotation ?? 0);
        }

        /// <summary>
        /// (0, 0, width, height) of what the entity's sprite or current atlas frame shows.
        /// </summary>
        public RectangleF Rectangle
        {
            get
            {
                var texture = this.Owner?.FindComponent<Sprite>(false)?.Texture ?? this.Owner?.FindComponent<SpriteAtlas>(false)?.CurrentFrame;
                return texture == null ? new RectangleF(0, 0, 0, 0) : new RectangleF(0, 0, texture.Width, texture.Height);
            }
        }

        public Matrix WorldTransform => Matrix.CreateWorld2D(this.Position, this.Scale, this.Rotation);

        internal float LocalRotation { get; set; }

        internal float GlobalDrawOrder => this.DrawOrder + (this.Parent?.GlobalDrawOrder ?? 0);

        /// <summary>
        /// Where on the screen the entity's rectangle lands.
        /// </summary>
        internal RectangleF ScreenRectangle
        {
            get
            {
                var rectangle = this.Rectangle;
                return this.WorldTransform.Bounds(new RectangleF(-this.Origin.X * rectangle.Width, -this.Origin.Y * rectangle.Height, rectangle.Width, rectangle.Height));
            }
        }

        private Transform2D Parent => this.Owner?.Parent?.FindComponent<Transform2D>();

        private static Vector2 Multiply(Vector2 a, Vector2 b)
        {
            return new Vector2(a.X * b.X, a.Y * b.Y);
        }

        /// <summary>
        /// Keeps the old value on an axis whose parent scale is 0, where no local value gives the world one.
        /// </summary>
        private static Vector2 Divide(Vector2 value, Vector2 scale, Vector2 old)
        {
            return new Vector2(scale.X != 0 ? value.X / scale.X : old.X, scale.Y != 0 ? value.Y / scale.Y : old.Y);
        }
    }

    public static class DefaultLayers
    {
        public static readonly int Alpha = 2;
    }

    public class RenderLayerDescription
    {
    }

    /// <summary>
    /// Every layer draws through the same recording batch; what is drawn sorts by draw order.
    /// </summary>
    public class RenderLayer
    {
        private static readonly Dictionary<int, RenderLayer> Layers = new Dictionary<int, RenderLayer>();

        private static int nextId = 100;

        public RenderLayer(RenderLayerDescription description)
        {
            lock (Layers)
            {
                this.Id = nextId++;
                Layers[this.Id] = this;
            }
        }

        private RenderLayer(int id)
        {
            this.Id = id;
        }

        public int Id { get; }

        public SpriteBatch SpriteBatch { get; } = new SpriteBatch();

        internal static RenderLayer ForId(int id)
        {
            lock (Layers)
            {
                if (!Layers.TryGetValue(id, out var layer))
                {
                    layer = Layers[id] = new RenderLayer(id);
                }

                return layer;
            }
        }
    }

    public class RenderManager
    {
        internal static readonly RenderManager Instance = new RenderManager();

        /// <summary>
        /// DebugLines is fixed at false in this stub, so RunDraw never calls DrawDebugLines. In
        /// WaveEngine the property can be set, which turns the debug drawing on.
        /// </summary>
        public bool DebugLines => false;

        public LineBatch2D LineBatch2D { get; } = new LineBatch2D();
    }

    public abstract class Drawable2D : Component
    {
        protected RenderLayer layer;

        protected Drawable2D(string name, int layerId)
        {
            this.layer = RenderLayer.ForId(layerId);
        }

        public abstract void Draw(TimeSpan gameTime);

        internal void RunDraw(TimeSpan gameTime)
        {
            StandIn.Screen.Drawing = this.Owner;
            this.Draw(gameTime);
            if (this.RenderManager.DebugLines)
            {
                this.DrawDebugLines();
            }
        }

        protected virtual void DrawDebugLines()
        {
        }
    }

    public class SpriteBatch
    {
        /// <summary>
        /// Records the texture (or the source part of it) placed by the world transform around the origin.
        /// </summary>
        public void Draw(Texture2D texture, Rectangle? sourceRectangle, ref Color color, ref Vector2 origin, SpriteEffects effects, ref Matrix worldTransform, float depth, SamplerState samplerState)
        {
            float width = Math.Max(0, sourceRectangle?.Width ?? texture.Width);
            float height = Math.Max(0, sourceRectangle?.Height ?? texture.Height);
            var bounds = worldTransform.Bounds(new RectangleF(-origin.X * width, -origin.Y * height, width, height));
            StandIn.Screen.Record(texture.Path, bounds, color, depth);
        }

        /// <summary>
        /// Records a text placed like a sprite of the given size.
        /// </summary>
        public void DrawString(string fontPath, string text, Vector2 size, ref Color color, ref Vector2 origin, ref Matrix worldTransform, float depth)
        {
            this.DrawItem("text \"" + text + "\"", size, ref color, ref origin, ref worldTransform, depth);
        }

        internal void DrawItem(string what, Vector2 size, ref Color color, ref Vector2 origin, ref Matrix worldTransform, float depth)
        {
            var bounds = worldTransform.Bounds(new RectangleF(-origin.X * size.X, -origin.Y * size.Y, size.X, size.Y));
            StandIn.Screen.Record(what, bounds, color, depth);
        }
    }

    /// <summary>
    /// Lines and points in screen coordinates.
    /// </summary>
    public class LineBatch2D
    {
        public void DrawRectangle(RectangleF rectangle, Color color, float z)
        {
            StandIn.Screen.Record("rectangle", rectangle, color, z);
        }

        public void DrawPoint(Vector2 point, float size, Color color, float z)
        {
            StandIn.Screen.Record("point", new RectangleF(point.X - (size / 2), point.Y - (size / 2), size, size), color, z);
        }

        public void DrawLine(Vector2 start, Vector2 end, Color color, float z)
        {
            var bounds = new RectangleF(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Abs(end.X - start.X), Math.Abs(end.Y - start.Y));
            StandIn.Screen.Record("line " + start + " to " + end, bounds, color, z);
        }
    }

    public abstract class Material
    {
        public int LayerId { get; set; }
    }

    public class Camera2D : Component
    {
        public Color BackgroundColor { get; set; }
    }

    public class GraphicsDevice
    {
    }
}

namespace WaveEngine.Framework.Graphics.Effects
{
    /// <summary>
    /// Imported by the game's files; nothing of it is used.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}
