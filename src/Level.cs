/*
 * Holds a level's size, two same-sized grids of LevelItem cells, its gem and trigger lists, and an
 * int callback.
 */
using Last_Move.LevelItems;

using System;
using System.Collections.Generic;

namespace Last_Move
{
    public class Level
    {
        public int Height { get; set; }
        public int Width { get; set; }

        public LevelItem[,] LevelItems { get; set; }
        public LevelItem[,] ActionItems { get; set; }

        public List<Gem> Gems { get; set; }
        public List<Trigger> Triggers { get; set; }

        public Action<int> GrayOutCompletedGem;

        public Level(int height, int width)
        {
            Height = height;
            Width = width;

            // Grids are indexed [width, height], the reverse of the constructor's argument order:
            // height 5 and width 8 give 8-by-5 arrays.
            this.LevelItems = new LevelItem[width, height];
            this.ActionItems = new LevelItem[width, height];
        }
    }
}
