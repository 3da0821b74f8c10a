using WaveEngine.Common.Graphics;
using WaveEngine.Framework.Graphics;

namespace Last_Move.Components
{
    internal partial class TeleportRender
    {
        /// <summary>
        /// Draws on the given layer; each instance is named after the instances counter.
        /// </summary>
        public TeleportRender(int layerId, AddressMode samplerMode)
            : base("TeleportRender" + instances++, layerId)
        {
            this.SamplerMode = samplerMode;
        }
    }
}
