// Stand-in for WaveEngine 2.x: WaveEngine.Components (touch gestures, materials map, particles,
// transitions, UI enums) and WaveEngine.Materials. Particles are not simulated: their renderer
// records one item naming its emitter.
namespace WaveEngine.Components.Gestures
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WaveEngine.Common.Input;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    public class GestureEventArgs : EventArgs
    {
        public GestureSample GestureSample { get; internal set; }
    }

    /// <summary>
    /// A pressed touch goes to the front-most effectively active entity of the current scene that has
    /// TouchGestures and whose screen rectangle holds the point; its release goes to the same entity,
    /// wherever it is.
    /// </summary>
    public class TouchGestures : Component
    {
        private static readonly Dictionary<int, TouchGestures> Held = new Dictionary<int, TouchGestures>();

        public event EventHandler<GestureEventArgs> TouchPressed;

        public event EventHandler<GestureEventArgs> TouchReleased;

        internal static void Dispatch(Scene[] scenes)
        {
            var touches = WaveServices.Input.TouchPanelState;
            for (int i = 0; i < touches.Count; i++)
            {
                var touch = touches[i];
                var args = new GestureEventArgs { GestureSample = new GestureSample { Position = touch.Position } };
                if (touch.State == TouchLocationState.Pressed)
                {
                    var target = scenes
                        .SelectMany(s => s.AllEntities())
                        .Where(e => e.IsEffectivelyActive)
                        .Select(e => e.FindComponent<TouchGestures>())
                        .Where(g => g != null && g.IsInitialized && g.Owner.FindComponent<Transform2D>()?.ScreenRectangle.Contains(touch.Position) == true)
                        .Select((g, index) => (Gestures: g, Index: index))
                        .OrderBy(g => g.Gestures.Owner.FindComponent<Transform2D>().GlobalDrawOrder)
                        .ThenByDescending(g => g.Index)
                        .Select(g => g.Gestures)
                        .FirstOrDefault();
                    Held.Remove(touch.Id);
                    if (target != null)
                    {
                        Held[touch.Id] = target;
                        target.TouchPressed?.Invoke(target, args);
                    }
                }
                else if (touch.State == TouchLocationState.Released && Held.TryGetValue(touch.Id, out var held))
                {
                    Held.Remove(touch.Id);
                    held.TouchReleased?.Invoke(held, args);
                }
            }
        }
    }
}

namespace WaveEngine.Components.Graphics3D
{
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;

    public class MaterialsMap : Component
    {
        public MaterialsMap(Material defaultMaterial)
        {
            this.DefaultMaterial = defaultMaterial;
        }

        public Material DefaultMaterial { get; set; }
    }
}

namespace WaveEngine.Materials
{
    using WaveEngine.Common.Graphics;
    using WaveEngine.Framework.Graphics;

    public class StandardMaterial : Material
    {
        public string Diffuse1Path { get; set; }

        public Color DiffuseColor { get; set; } = Color.White;

        public bool LightingEnabled { get; set; }

        public bool VertexColorEnable { get; set; }
    }
}

namespace WaveEngine.Components.Particles
{
    using System;
    using WaveEngine.Common.Graphics;
    using WaveEngine.Common.Math;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;

    /// <summary>
    /// Holds its settings only; no particle is simulated.
    /// </summary>
    public class ParticleSystem2D : Component
    {
        public enum Shape
        {
            Rectangle,
            Circle,
        }

        public bool Emit { get; set; } = true;

        public int NumParticles { get; set; }

        public float EmitRate { get; set; }

        public float MinLife { get; set; }

        public float MaxLife { get; set; }

        public Vector2 LocalVelocity { get; set; }

        public Vector2 RandomVelocity { get; set; }

        public float MinSize { get; set; }

        public float MaxSize { get; set; }

        public float MinRotateSpeed { get; set; }

        public float MaxRotateSpeed { get; set; }

        public float EndDeltaScale { get; set; }

        public Vector3 EmitterSize { get; set; }

        public Vector2 Gravity { get; set; }

        public Shape EmitterShape { get; set; }

        public Color MinColor { get; set; } = Color.White;

        public Color MaxColor { get; set; } = Color.White;

        public bool AlphaEnabled { get; set; } = true;
    }

    /// <summary>
    /// Records one item naming its emitter, over the emitter's area.
    /// </summary>
    public class ParticleSystemRenderer2D : Drawable2D
    {
        [RequiredComponent]
        private Transform2D transform2D = null;

        [RequiredComponent]
        private ParticleSystem2D particleSystem = null;

        public ParticleSystemRenderer2D()
            : base("ParticleSystemRenderer2D", DefaultLayers.Alpha)
        {
        }

        public override void Draw(TimeSpan gameTime)
        {
            if (!this.particleSystem.Emit)
            {
                return;
            }

            var size = new Vector2(Math.Max(1, this.particleSystem.EmitterSize.X), Math.Max(1, this.particleSystem.EmitterSize.Y));
            var color = this.particleSystem.MinColor * this.transform2D.GlobalOpacity;
            var origin = new Vector2(0.5f, 0.5f);
            var world = this.transform2D.WorldTransform;
            this.layer.SpriteBatch.DrawItem("particles of " + this.Owner.Name, size, ref color, ref origin, ref world, this.transform2D.DrawOrder);
        }
    }
}

namespace WaveEngine.Components.Transitions
{
    using System;
    using WaveEngine.Framework.Animation;
    using WaveEngine.Framework.Services;

    public class CrossFadeTransition : ScreenTransition
    {
        public CrossFadeTransition(TimeSpan duration)
        {
            this.Duration = duration;
        }

        public TimeSpan Duration { get; }

        public EasingFunctionBase EaseFunction { get; set; }
    }
}

namespace WaveEngine.Components.UI
{
    public enum TextAlignment
    {
        Center = 1,
    }
}

namespace WaveEngine.Components.Cameras
{
    /// <summary>
    /// Imported by the game's files; nothing of it is used.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace WaveEngine.Components.Toolkit
{
    /// <summary>
    /// Imported by the game's files; nothing of it is used.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}
