// Stand-in for WaveEngine 2.x: WaveEngine.Components.Graphics2D and .Animation (sprites, sprite
// sheets and the drawables that record them). A texture's size is read from its PNG file; a sprite
// sheet is a text file with one line "name width height" per frame.
namespace WaveEngine.Components.Graphics2D
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using WaveEngine.Common.Graphics;
    using WaveEngine.Common.Math;
    using WaveEngine.Components.Animation;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;

    public class Sprite : Component
    {
        private static readonly ConcurrentDictionary<string, Texture2D> Textures = new ConcurrentDictionary<string, Texture2D>();

        private string texturePath;

        public Sprite()
        {
        }

        public Sprite(string texturePath)
        {
            this.TexturePath = texturePath;
        }

        /// <summary>
        /// Loads the texture at once; a missing file throws, naming it.
        /// </summary>
        public string TexturePath
        {
            get => this.texturePath;
            set
            {
                this.texturePath = value;
                this.Texture = Textures.GetOrAdd(value ?? string.Empty, LoadTexture);
            }
        }

        public Color TintColor { get; set; } = Color.White;

        public Texture2D Texture { get; private set; }

        public Material Material => null;

        private static Texture2D LoadTexture(string path)
        {
            // Only the 24-byte head of the PNG file is read: the width and height stand big-endian
            // at offsets 16 and 20 of its IHDR chunk. No pixels are decoded, so the texture holds
            // only its path and size, where the real engine loads the image itself.
            var header = new byte[24];
            using (var stream = File.OpenRead(StandIn.Host.RequireAsset(path)))
            {
                stream.ReadExactly(header, 0, header.Length);
            }

            return new Texture2D(path, ReadBigEndian(header, 16), ReadBigEndian(header, 20));
        }

        private static int ReadBigEndian(byte[] bytes, int offset)
        {
            return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
        }
    }

    public class SpriteAtlas : Component
    {
        private readonly string path;

        private readonly List<Texture2D> frames = new List<Texture2D>();

        public SpriteAtlas(string spriteSheetPath)
        {
            this.path = spriteSheetPath;
            foreach (var line in File.ReadAllLines(StandIn.Host.RequireAsset(spriteSheetPath)))
            {
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 3)
                {
                    this.frames.Add(new Texture2D(spriteSheetPath + ":" + parts[0], int.Parse(parts[1]), int.Parse(parts[2])));
                }
            }
        }

        public Color TintColor { get; set; } = Color.White;

        /// <summary>
        /// The frame the entity's Animation2D chose, else the first one.
        /// </summary>
        internal Texture2D CurrentFrame
        {
            get
            {
                var name = this.Owner?.FindComponent<Animation2D>()?.CurrentAnimation;
                return name == null ? this.frames.FirstOrDefault() : this.Frame(name);
            }
        }

        internal Texture2D Frame(string name)
        {
            var frame = this.frames.FirstOrDefault(f => f.Path == this.path + ":" + name);
            if (frame == null)
            {
                throw new InvalidOperationException("Sprite sheet '" + this.path + "' has no frame '" + name + "'");
            }

            return frame;
        }
    }

    public class SpriteRenderer : Drawable2D
    {
        [RequiredComponent]
        private Transform2D transform2D = null;

        [RequiredComponent(false)]
        private Sprite sprite = null;

        public SpriteRenderer(int layerId)
            : base("SpriteRenderer", layerId)
        {
        }

        public override void Draw(TimeSpan gameTime)
        {
            if (this.sprite.Texture == null)
            {
                return;
            }

            var color = this.sprite.TintColor * this.transform2D.GlobalOpacity;
            var origin = this.transform2D.Origin;
            var world = this.transform2D.WorldTransform;
            this.layer.SpriteBatch.Draw(this.sprite.Texture, null, ref color, ref origin, this.transform2D.Effect, ref world, this.transform2D.DrawOrder, SamplerStates.AnisotropicClamp);
        }
    }

    public class SpriteAtlasRenderer : Drawable2D
    {
        [RequiredComponent]
        private Transform2D transform2D = null;

        [RequiredComponent]
        private SpriteAtlas atlas = null;

        public SpriteAtlasRenderer(int layerId)
            : base("SpriteAtlasRenderer", layerId)
        {
        }

        public override void Draw(TimeSpan gameTime)
        {
            var frame = this.atlas.CurrentFrame;
            if (frame == null)
            {
                return;
            }

            var color = this.atlas.TintColor * this.transform2D.GlobalOpacity;
            var origin = this.transform2D.Origin;
            var world = this.transform2D.WorldTransform;
            this.layer.SpriteBatch.Draw(frame, null, ref color, ref origin, this.transform2D.Effect, ref world, this.transform2D.DrawOrder, SamplerStates.AnisotropicClamp);
        }
    }
}

namespace WaveEngine.Components.Animation
{
    using WaveEngine.Components.Graphics2D;
    using WaveEngine.Framework;

    /// <summary>
    /// Chooses the frame of the entity's sprite sheet that is shown; an unknown name throws, naming the sheet.
    /// </summary>
    public class Animation2D : Component
    {
        private string currentAnimation;

        public string CurrentAnimation
        {
            get => this.currentAnimation;
            set
            {
                this.Owner?.FindComponent<SpriteAtlas>()?.Frame(value);
                this.currentAnimation = value;
            }
        }

        public bool PlayAutomatically { get; set; }

        public void PlayAnimation(string name)
        {
            this.CurrentAnimation = name;
        }

        protected override void Initialize()
        {
            base.Initialize();
            if (this.currentAnimation != null)
            {
                this.Owner.FindComponent<SpriteAtlas>()?.Frame(this.currentAnimation);
            }
        }
    }
}
