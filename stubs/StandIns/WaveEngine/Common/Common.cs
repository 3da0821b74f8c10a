// Stand-in for WaveEngine 2.x: WaveEngine.Common (application, colours, textures, input states, music).
namespace WaveEngine.Common
{
    /// <summary>
    /// The host application the game runs in (the Android activity).
    /// </summary>
    public interface IApplication
    {
    }
}

namespace WaveEngine.Common.Attributes
{
    /// <summary>
    /// Imported by the game's files; nothing of it is used.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace WaveEngine.Common.Graphics
{
    using System;
    using System.Globalization;

    public struct Color
    {
        public byte R;

        public byte G;

        public byte B;

        public byte A;

        /// <summary>
        /// Hexadecimal "rrggbbaa", with or without a leading '#'.
        /// </summary>
        public Color(string hex)
        {
            hex = hex.TrimStart('#');
            this.R = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
            this.G = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
            this.B = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
            this.A = hex.Length >= 8 ? byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) : (byte)255;
        }

        public Color(int r, int g, int b)
            : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            this.R = (byte)r;
            this.G = (byte)g;
            this.B = (byte)b;
            this.A = (byte)a;
        }

        public static Color White => new Color(255, 255, 255, 255);

        public static Color Black => new Color(0, 0, 0, 255);

        public static Color Orange => new Color(255, 165, 0, 255);

        public static Color Red => new Color(255, 0, 0, 255);

        public static Color FromHsl(float hue, float saturation, float lightness, float alpha)
        {
            float c = (1 - Math.Abs((2 * lightness) - 1)) * saturation;
            float h = (hue % 360) / 60f;
            float x = c * (1 - Math.Abs((h % 2) - 1));
            float r = 0, g = 0, b = 0;
            if (h < 1) { r = c; g = x; }
            else if (h < 2) { r = x; g = c; }
            else if (h < 3) { g = c; b = x; }
            else if (h < 4) { g = x; b = c; }
            else if (h < 5) { r = x; b = c; }
            else { r = c; b = x; }
            float m = lightness - (c / 2);
            return new Color((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255), (int)Math.Round(alpha * 255));
        }

        /// <summary>
        /// Scales every channel, alpha included, as a draw call's opacity does.
        /// </summary>
        public static Color operator *(Color color, float scale)
        {
            return new Color((int)(color.R * scale), (int)(color.G * scale), (int)(color.B * scale), (int)(color.A * scale));
        }

        public override string ToString()
        {
            return "#" + this.R.ToString("x2") + this.G.ToString("x2") + this.B.ToString("x2") + this.A.ToString("x2");
        }
    }

    public enum AddressMode
    {
        ClampToEdge,
    }

    public enum SpriteEffects
    {
        FlipHorizontally = 1,
    }

    public class SamplerState
    {
    }

    public static class SamplerStates
    {
        public static SamplerState AnisotropicClamp { get; } = new SamplerState();
    }

    /// <summary>
    /// A loaded image: its asset path (or "sheet:frame" for an atlas frame) and its size.
    /// </summary>
    public class Texture2D
    {
        internal Texture2D(string path, int width, int height)
        {
            this.Path = path;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Only the path and size are kept, with no pixel data, unlike WaveEngine's Texture2D,
        /// which holds the loaded image.
        /// </summary>
        public string Path { get; }

        public int Width { get; }

        public int Height { get; }
    }
}

namespace WaveEngine.Common.Input
{
    using System.Collections.Generic;
    using WaveEngine.Common.Math;

    public enum ButtonState
    {
        Release,
        Pressed,
    }

    public enum TouchLocationState
    {
        Pressed = 1,
        Moved,
        Released,
    }

    /// <summary>
    /// Every key is Release unless the device presses it.
    /// </summary>
    public struct KeyboardState
    {
        public ButtonState Up;

        public ButtonState Down;

        public ButtonState Left;

        public ButtonState Right;

        public ButtonState Space;

        public ButtonState S;

        public ButtonState F;

        public ButtonState J;
    }

    public struct TouchLocation
    {
        public int Id;

        public TouchLocationState State;

        public Vector2 Position;
    }

    public struct GestureSample
    {
        public Vector2 Position;
    }

    /// <summary>
    /// The touches down this frame.
    /// </summary>
    public class TouchPanelState
    {
        private readonly List<TouchLocation> touches;

        public TouchPanelState(IEnumerable<TouchLocation> touches = null)
        {
            this.touches = new List<TouchLocation>(touches ?? new TouchLocation[0]);
        }

        public int Count => this.touches.Count;

        public TouchLocation this[int index] => this.touches[index];
    }
}

namespace WaveEngine.Common.Media
{
    public class MusicInfo
    {
        public MusicInfo(string path)
        {
            this.Path = path;
        }

        public string Path { get; }
    }
}
