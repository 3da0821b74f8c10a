/*
 * Parses a level string into a Level, putting each cell's item into either the LevelItems or
 * ActionItems grid and linking items that refer to each other by Id. ResolveLevel splits the
 * string into rows and cells and asks ResolveItem to turn each cell token into an item. While it
 * scans, it collects gems, triggers and trigger targets. Afterwards it links each trigger to the
 * teleports and disappearing walls whose Ids it lists, and it gives every teleport pair the pair
 * count.
 */
using System;
using System.Collections.Generic;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Managers;
using Last_Move.LevelItems;
using Last_Move.Components;
using Last_Move.Behaviors;
using WaveEngine.Common.Graphics;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework.UI;
using WaveEngine.Common.Math;
using WaveEngine.Components.Graphics3D;
using WaveEngine.Components.Particles;
using WaveEngine.Framework.Services;

namespace Last_Move.Helpers
{
    class LevelsHelpers
    {
        /// <summary>
        /// Expects "A,B:row;row;..." where each row is a comma-separated list of cell tokens. The
        /// outer loop reads as many rows as the first number, and each row as many cells as the
        /// second, so "2,3:x,sl,x;x,bou,x" yields two rows of three cells. Too few rows or cells
        /// throws an index exception, and a non-numeric header throws from int.Parse.
        /// </summary>
        public static Level ResolveLevel(string levelString)
        {
            var gems = new List<Gem>();
            var Triggers = new List<Trigger>();
            // Holds every target a trigger may control: the first Teleport seen for each Id, plus
            // all disappearing walls.
            var Teleports = new List<LevelItem>();


            var levelParts = levelString.Split(':');
            var dimensions = levelParts[0];
            var xDimension = int.Parse(dimensions.Split(',')[0]);
            var yDimension = int.Parse(dimensions.Split(',')[1]);
            var level = new Level(xDimension, yDimension);
            var levelItems = levelParts[1].Split(';');

            for (int y = 0; y < xDimension; y++)
            {
                var itemStrings = levelItems[y].Split(',');

                for (int x = 0; x < yDimension; x++)
                {
                    // Unrecognised tokens come back as null; they match none of the type checks
                    // below and are stored as null in LevelItems by the final else.
                    var levelItem = ResolveItem(itemStrings[x], x, y);    

                    // A gem's start and end may appear in either order: whichever comes first
                    // creates the Gem, and the second, matched by Id, fills in the other end.
                    if(levelItem is GemEnd)
                    {
                        var foundGem = gems.Find((gemstart) => {
                            return gemstart.Id == (levelItem as GemEnd).Id;
                        });

                        if(foundGem == null)
                        {
                            gems.Add(new Gem(levelItem as GemEnd));
                        }
                        else
                        {
                            foundGem.End = levelItem as GemEnd;
                        }

                        level.LevelItems[x, y] = levelItem;
                    } else if(levelItem is GemStart)
                    {
                        var foundGem = gems.Find((gemstart) => {
                            return gemstart.Id == (levelItem as GemStart).Id;
                        });

                        if (foundGem == null)
                        {
                            gems.Add(new Gem(levelItem as GemStart));
                        }
                        else
                        {
                            foundGem.Start = levelItem as GemStart;
                        }

                        // Gem starts and boulders go into ActionItems; every other item, gem ends
                        // included, goes into LevelItems.
                        level.ActionItems[x, y] = levelItem;
                    } else if(levelItem is Teleport)
                    {
                        // Teleports pair by Id. The first one seen stays in the list, and the
                        // second is linked both ways instead of being added, so a third with the
                        // same Id would re-point the first one's Pair.
                        var foundPair =  Teleports.Find((tel) => {
                            return tel is Teleport && (tel as Teleport).Id == (levelItem as Teleport).Id;
                        }) as Teleport;

                        if(foundPair == null)
                        {
                            Teleports.Add(levelItem as Teleport);
                        } else
                        {
                            foundPair.Pair = (levelItem as Teleport);
                            (levelItem as Teleport).Pair = foundPair;                   
                        }

                        level.LevelItems[x, y] = levelItem;
                    } else if(levelItem is PressurePlate)
                    {
                        Triggers.Add(levelItem as PressurePlate);
                        level.LevelItems[x,y] = levelItem;
                    } else if(levelItem is Switch)
                    {
                        Triggers.Add(levelItem as Switch);
                        level.LevelItems[x, y] = levelItem;
                    } else if(levelItem is DisappearingWall)
                    {
                        // Disappearing walls share the target list with teleports so the trigger
                        // pass below finds both.
                        Teleports.Add(levelItem as DisappearingWall);
                        level.LevelItems[x, y] = levelItem;
                    } else if(levelItem is Boulder)
                    {
                        level.ActionItems[x, y] = levelItem;
                    }else if(levelItem is EndGemSwapper)
                    {
                        level.LevelItems[x, y] = levelItem;
                    }
                    else
                    {
                        level.LevelItems[x, y] = levelItem;
                    }

                }
            }

            for (int i = 0; i < Triggers.Count; i++)
            {
                var items = Teleports.FindAll((LevelItem item) => {
                    // SetItemIsActive runs only after the Teleport and Id checks pass, as a side
                    // effect inside the filter. It copies the trigger's Active onto the teleport
                    // and its pair, so a teleport listed by several triggers ends with the last
                    // such trigger's state. Disappearing walls are matched on Id alone.
                    return (item is Teleport && Triggers[i].Ids.Contains((item as Teleport).Id) && SetItemIsActive(Triggers[i], item)) || (item is DisappearingWall && Triggers[i].Ids.Contains((item as DisappearingWall).Id));
                });

                Triggers[i].LevelItems = items;
            }

            // Counts one entry per teleport Id, since the second teleport of each pair was never
            // added; two pairs give 2.
            var teleportCount = Teleports.FindAll((LevelItem item) => {
                return item is Teleport;
            }).Count;

            Teleports.ForEach((LevelItem item) => {
                if(item is Teleport)
                {
                    (item as Teleport).TeleportsCount = teleportCount;
                    (item as Teleport).Pair.TeleportsCount = teleportCount;
                }
                
            });

            level.Triggers = Triggers;
            level.Gems = gems;

            return level;
        }

        /// <summary>
        /// Always returns true so it can sit inside the FindAll predicate; it expects a Teleport
        /// whose Pair is set.
        /// </summary>
        public static bool SetItemIsActive(Trigger trigger, LevelItem item)
        {
            (item as Teleport).IsActive = trigger.Active;
            (item as Teleport).Pair.IsActive = trigger.Active;
            return true;
        }

        /// <summary>
        /// Bare tokens "x", "sl", "bou" and "egs" name fixed items. Brace tokens hold dot-separated
        /// fields, such as "{g.s.1.2}", "{c.3}" or "{p.1 2.1}". Any other token returns null.
        /// </summary>
        public static LevelItem ResolveItem(string itemString, int x, int y)
        {
            LevelItem itemType = null;

            if(itemString == "x")
            {
                itemType = new Wall(x,y);
            } else if(itemString == "sl")
            {
                itemType = new Slime(x, y);
            } else if(itemString == "bou")
            {
                itemType = new Boulder(x, y);
            } else if(itemString == "egs")
            {
                itemType = new EndGemSwapper(x, y);
            } else if(itemString.StartsWith("{") && itemString.EndsWith("}"))
            {
                // Strips the braces and splits on '.', so "{p.1 2.1}" gives ["p", "1 2", "1"].
                var itemParts = (itemString.Substring(1, itemString.Length - 2)).Split('.');

                if(itemParts[0] == "g")
                {
                    if(itemParts[1] == "s")
                    {
                        itemType = new GemStart(x, y, int.Parse(itemParts[2]), int.Parse(itemParts[3]));
                    } else if(itemParts[1] == "e")
                    {
                        itemType = new GemEnd(x, y, int.Parse(itemParts[2]));
                    }
                }
                else if(itemParts[0] == "c")
                {
                    itemType = new Crack(x, y, int.Parse(itemParts[1]));
                } else if(itemParts[0] == "t")
                {
                    // t.1
                    itemType = new Teleport(x, y, int.Parse(itemParts[1]));
                } else if (itemParts[0] == "p")
                {
                    // The id field is space-separated: "1 2" becomes [1, 2], and a non-numeric id
                    // throws from int.Parse.
                    var parts = (itemParts[1]).Split(' ');
                    var ids = new List<int>();

                    // TrueForAll serves as a loop here; the lambda always returns true, so every
                    // part is parsed.
                    new List<string>(parts).TrueForAll(id => { ids.Add(int.Parse(id)); return true; });

                    // Only a last field of "1" gives true.
                    itemType = new PressurePlate(x, y, ids, int.Parse(itemParts[2]) == 1);
                } else if (itemParts[0] == "sw")
                {
                    var parts = (itemParts[1]).Split(' ');
                    var ids = new List<int>();

                    new List<string>(parts).TrueForAll(id => { ids.Add(int.Parse(id)); return true; });

                    itemType = new Switch(x, y, ids, int.Parse(itemParts[2]) == 1);
                } else if (itemParts[0] == "dw")
                {
                    itemType = new DisappearingWall(x, y, int.Parse(itemParts[1]), false);
                }
            }

            return itemType;
        }
    }
}
