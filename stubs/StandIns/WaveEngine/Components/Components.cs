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
    /// A pressed touch goes to the front-most effectively active and effectively visible entity of the
    /// current scene that has TouchGestures and whose screen rectangle holds the point. Its release goes
    /// to the same entity, wherever the touch ended, on the frame after the first frame in which the
    /// touch is no longer on the panel: the engine turns the press into a tap on that empty frame and
    /// raises the release on the next, so every behavior has seen the touch end before it.
    /// </summary>
    public class TouchGestures : Component
    {
        private static readonly Dictionary<int, (TouchGestures Target, GestureEventArgs Args)> Held = new Dictionary<int, (TouchGestures, GestureEventArgs)>();

        private static readonly List<(TouchGestures Target, GestureEventArgs Args)> Lifted = new List<(TouchGestures, GestureEventArgs)>();

        public event EventHandler<GestureEventArgs> TouchPressed;

        public event EventHandler<GestureEventArgs> TouchReleased;

        internal static void Dispatch(Scene[] scenes)
        {
            var lifted = Lifted.ToList();
            Lifted.Clear();
            foreach (var (target, args) in lifted)
            {
                target.TouchReleased?.Invoke(target, args);
            }

            var touches = WaveServices.Input.TouchPanelState;
            var onPanel = Enumerable.Range(0, touches.Count).Select(i => touches[i]).ToList();
            foreach (var id in Held.Keys.Where(id => onPanel.All(t => t.Id != id)).ToList())
            {
                Lifted.Add(Held[id]);
                Held.Remove(id);
            }

            foreach (var touch in onPanel)
            {
                var args = new GestureEventArgs { GestureSample = new GestureSample { Position = touch.Position } };
                if (touch.State == TouchLocationState.Pressed)
                {
                    var target = scenes
                        .SelectMany(s => s.AllEntities())
                        .Where(e => e.IsEffectivelyActive && e.IsEffectivelyVisible)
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
                        Held[touch.Id] = (target, args);
                        target.TouchPressed?.Invoke(target, args);
                    }
                }
                else if (Held.TryGetValue(touch.Id, out var held))
                {
                    Held[touch.Id] = (held.Target, args);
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
