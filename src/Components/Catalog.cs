using System.Collections.Generic;

namespace Last_Move.Components
{
    /// <summary>
    /// Registry of the game's items: components register themselves here when they are built.
    /// </summary>
    static class Catalog
    {
        private static readonly List<object> items = new List<object>();

        public static void RegisterItem(object item)
        {
            lock (items)
            {
                items.Add(item);
            }
        }
    }
}
