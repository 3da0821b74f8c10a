namespace Last_Move.Components
{
    /// <summary>
    /// The panel's size, in the same units as its Transform2D; the parameterless constructor gives
    /// 100 x 100.
    /// </summary>
    partial class AlphaPanelControl
    {
        public AlphaPanelControl(int width, int height)
        {
            this.Width = width;
            this.Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }
    }
}
