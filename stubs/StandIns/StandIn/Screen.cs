// Stand-in support: what the last frame drew. The engine stand-in's draw calls record here instead of
// rendering, and the device's "screen" command prints it.
namespace StandIn
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using WaveEngine.Common.Graphics;
    using WaveEngine.Common.Math;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;

    /// <summary>
    /// One thing drawn: a texture path (or "sheet:frame"), a text or a line, where it landed on the
    /// screen, its opacity, tint and effective draw order (lower is in front).
    /// </summary>
    public class Drawn
    {
        public string What { get; internal set; }

        public RectangleF Bounds { get; internal set; }

        public float Opacity { get; internal set; }

        public Color Tint { get; internal set; }

        public float Order { get; internal set; }

        public string Entity { get; internal set; }

        public Vector2 Center => new Vector2(this.Bounds.X + (this.Bounds.Width / 2), this.Bounds.Y + (this.Bounds.Height / 2));

        public override string ToString()
        {
            var line = this.Order.ToString(CultureInfo.InvariantCulture) + " " + this.What + " " + this.Bounds + " " + this.Entity;
            if (this.Opacity < 1)
            {
                line += " opacity " + Math.Round(this.Opacity, 2).ToString(CultureInfo.InvariantCulture);
            }

            if (this.Tint.R != 255 || this.Tint.G != 255 || this.Tint.B != 255)
            {
                line += " tint " + this.Tint;
            }

            return line;
        }
    }

    public static class Screen
    {
        private static List<Drawn> frame = new List<Drawn>();

        private static List<Drawn> lastFrame = new List<Drawn>();

        /// <summary>
        /// What the last frame drew, front to back, leaving out what is off the screen or at opacity 0.
        /// </summary>
        public static IReadOnlyList<Drawn> Listing
        {
            get
            {
                var screen = new RectangleF(0, 0, Host.ScreenWidth, Host.ScreenHeight);
                return lastFrame
                    .Where(d => d.Opacity > 0 && (d.Bounds.Width > 0 || d.Bounds.Height > 0) && d.Bounds.Intersects(screen))
                    .OrderBy(d => d.Order)
                    .ToList();
            }
        }

        /// <summary>
        /// The entity whose drawable is drawing now.
        /// </summary>
        internal static Entity Drawing { get; set; }

        internal static void BeginFrame()
        {
            frame = new List<Drawn>();
        }

        internal static void EndFrame()
        {
            lastFrame = frame;
            Drawing = null;
        }

        internal static void Record(string what, RectangleF bounds, Color color, float depth)
        {
            var transform = Drawing?.FindComponent<Transform2D>();
            float opacity = color.A / 255f;
            frame.Add(new Drawn
            {
                What = what,
                Bounds = bounds,
                Opacity = opacity,
                Tint = opacity > 0 ? new Color((int)Math.Min(255, color.R / opacity), (int)Math.Min(255, color.G / opacity), (int)Math.Min(255, color.B / opacity), 255) : color,
                Order = transform?.GlobalDrawOrder ?? depth,
                Entity = Drawing?.Name,
            });
        }
    }
}
