/*
 * Plain data holder with no logic: it pairs a level item's entity with a separate pointer entity,
 * the GemStart it stands for, and a settable active flag.
 */
using WaveEngine.Common.Math;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Components.Graphics2D;
using Last_Move.Helpers;
using Last_Move.Components;
using WaveEngine.Common.Graphics;
using WaveEngine.Components.Graphics3D;

namespace Last_Move.LevelItems
{
    public class ActiveItem
    {
        Entity entity;
        GemStart item;

        public bool IsActive { get; set; }
        public Entity Entity { get => entity; set => entity = value; }
        public Entity Pointer { get; set; }
        public GemStart Item { get => item; set => item = value; }

        
    }
}
