/*
 * Lets a slime hold an item for one move: ItemOn marks it, and the next CanItemMove refuses once
 * and clears the mark.
 */
using WaveEngine.Framework;

namespace Last_Move.LevelItems
{
    public class SlimeBehavior : Component
    {
        public Slime Slime { get; set; }

        public void ItemOn()
        {
            Slime.IsSlimed = true;
        }

        public bool CanItemMove()
        {
            if (Slime.IsSlimed)
            {
                Slime.IsSlimed = false;
                return false;
            }
            return true;
        }
    }
}
