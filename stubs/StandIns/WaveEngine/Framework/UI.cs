// Stand-in for WaveEngine 2.x: WaveEngine.Framework.UI and .Physics2D (the UI control base and the
// collider that gives an entity its hit box).
namespace WaveEngine.Framework.UI
{
    using WaveEngine.Common.Math;
    using WaveEngine.Framework.Graphics;

    public enum HorizontalAlignment
    {
        Center = 1,
    }

    public struct Thickness
    {
        public float Left;

        public float Top;

        public float Right;

        public float Bottom;

        public Thickness(float left, float top, float right, float bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }
    }

    /// <summary>
    /// A UI element laid out inside the rectangle it is given.
    /// </summary>
    public abstract class Control : Component
    {
        [RequiredComponent]
        private Transform2D transform2D = null;

        public Transform2D Transform2D => this.transform2D ?? this.Owner?.FindComponent<Transform2D>();

        /// <summary>
        /// Nothing lays controls out here: the size a control is given is not kept.
        /// </summary>
        public virtual void Arrange(RectangleF finalSize)
        {
        }
    }
}

namespace WaveEngine.Framework.Physics2D
{
    /// <summary>
    /// Holds no shape of its own: hit-testing uses the entity's screen rectangle.
    /// </summary>
    public class RectangleCollider2D : Component
    {
    }
}
