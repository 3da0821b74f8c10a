// Stand-in for WaveEngine 2.x: WaveEngine.Common.Math, the vector, rectangle and matrix types the game uses.
namespace WaveEngine.Common.Math
{
    using System;

    public struct Vector2
    {
        public float X;

        public float Y;

        public Vector2(float value)
        {
            this.X = value;
            this.Y = value;
        }

        public Vector2(float x, float y)
        {
            this.X = x;
            this.Y = y;
        }

        public static Vector2 Zero => new Vector2(0, 0);

        public static Vector2 UnitX => new Vector2(1, 0);

        public static Vector2 UnitY => new Vector2(0, 1);

        public float Length()
        {
            return (float)Math.Sqrt((this.X * this.X) + (this.Y * this.Y));
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.X + b.X, a.Y + b.Y);
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.X - b.X, a.Y - b.Y);
        }

        public static Vector2 operator *(Vector2 a, float s)
        {
            return new Vector2(a.X * s, a.Y * s);
        }

        public override string ToString()
        {
            return "(" + this.X + ", " + this.Y + ")";
        }
    }

    public struct Vector3
    {
        public float X;

        public float Y;

        public float Z;

        public Vector3(float x, float y, float z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }
    }

    public struct Rectangle
    {
        public int X;

        public int Y;

        public int Width;

        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }
    }

    public struct RectangleF
    {
        public float X;

        public float Y;

        public float Width;

        public float Height;

        public RectangleF(float x, float y, float width, float height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        public Vector2 Location => new Vector2(this.X, this.Y);

        public bool Intersects(RectangleF value)
        {
            return value.X < this.X + this.Width && this.X < value.X + value.Width
                && value.Y < this.Y + this.Height && this.Y < value.Y + value.Height;
        }

        internal bool Contains(Vector2 point)
        {
            return point.X >= this.X && point.X < this.X + this.Width && point.Y >= this.Y && point.Y < this.Y + this.Height;
        }

        public override string ToString()
        {
            return "(" + Math.Round(this.X) + ", " + Math.Round(this.Y) + ", " + Math.Round(this.Width) + " x " + Math.Round(this.Height) + ")";
        }
    }

    /// <summary>
    /// A 2D affine transform (scale, then rotation, then translation): a point p maps to
    /// (p.X * M11 + p.Y * M21 + M41, p.X * M12 + p.Y * M22 + M42).
    /// </summary>
    public struct Matrix
    {
        /// <summary>
        /// Only the six entries of a 2D affine transform are kept here, while WaveEngine's Matrix
        /// is a full 4x4 with sixteen.
        /// </summary>
        public float M11;

        public float M12;

        public float M21;

        public float M22;

        public float M41;

        public float M42;

        internal static Matrix CreateWorld2D(Vector2 position, Vector2 scale, float rotation)
        {
            float cos = (float)Math.Cos(rotation);
            float sin = (float)Math.Sin(rotation);
            return new Matrix
            {
                M11 = scale.X * cos,
                M12 = scale.X * sin,
                M21 = -scale.Y * sin,
                M22 = scale.Y * cos,
                M41 = position.X,
                M42 = position.Y,
            };
        }

        internal Vector2 Transform(Vector2 point)
        {
            return new Vector2((point.X * this.M11) + (point.Y * this.M21) + this.M41, (point.X * this.M12) + (point.Y * this.M22) + this.M42);
        }

        /// <summary>
        /// The screen rectangle that holds the local rectangle once transformed.
        /// </summary>
        internal RectangleF Bounds(RectangleF local)
        {
            var a = this.Transform(new Vector2(local.X, local.Y));
            var b = this.Transform(new Vector2(local.X + local.Width, local.Y));
            var c = this.Transform(new Vector2(local.X, local.Y + local.Height));
            var d = this.Transform(new Vector2(local.X + local.Width, local.Y + local.Height));
            float left = Math.Min(Math.Min(a.X, b.X), Math.Min(c.X, d.X));
            float top = Math.Min(Math.Min(a.Y, b.Y), Math.Min(c.Y, d.Y));
            float right = Math.Max(Math.Max(a.X, b.X), Math.Max(c.X, d.X));
            float bottom = Math.Max(Math.Max(a.Y, b.Y), Math.Max(c.Y, d.Y));
            return new RectangleF(left, top, right - left, bottom - top);
        }
    }
}
