using System.Collections.Generic;
using WaveEngine.Common.Math;
using WaveEngine.Framework;

namespace Last_Move.LevelItems
{
    /// <summary>
    /// CLASS THAT ALL EXP ITEM HAVE IN COMMON
    /// </summary>
    public interface LevelItem
    {
        /// <summary>
        /// Grid cell coordinates of the item in the level.
        /// </summary>
        int X { get; set; }

        int Y { get; set; }


        /// <summary>
        /// HIS ITEM JUST HAVE AN ENTITY
        /// </summary>
        Entity Entity { get; set; }

        /// <summary>
        /// Builds the item's entities at the given cell; activeLevelItems may be null when no
        /// active items are involved.
        /// </summary>
        List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null);

    }
}
