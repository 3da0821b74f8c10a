/*
 * Holds the game's level catalogue as static, in-memory data: a four-entry gem color table, an
 * array of packs that each wrap an ordered array of levels plus a score threshold, and a separate
 * flat level array. Every level pairs an id with a layout string and a move count. The first three
 * levels of the first two packs also carry paths to a tutorial sprite sheet and a tutorial screen
 * image. Nothing here parses the layouts or loads the tutorial files; callers index into packs or
 * info and read the public fields directly. The static initializers build everything once, so
 * every reader shares the same objects.
 */
using WaveEngine.Common.Graphics;

namespace Last_Move.Levels
{
    public class LevelsInfo
    {
        /// <summary>
        /// The constructor does nothing because every data member is static. Callers reach packs,
        /// info and gemColors through the class name, and creating an instance adds no state.
        /// </summary>
        public LevelsInfo() { }

        /// <summary>
        /// Four colors built from byte RGB components, each from 0 to 255. The field is public,
        /// static and not readonly, so any code can replace the array or overwrite an entry, and
        /// every later reader sees the change.
        /// </summary>
        public static Color[] gemColors = new Color[]
        {
            new Color(55,171,200),
            new Color(255,85,85),
            new Color(136,170,0),
            new Color(255,204,0)
        };

        /// <summary>
        /// Four packs of levels, in play order: the first two hold 21 levels each, the third holds
        /// 25 and the fourth holds one. Layout strings start with a "rows,cols:" header, and the
        /// body has that many semicolon-separated rows of that many comma-separated cells. For
        /// example, "3,3:{g.s.0.1},-,-;-,x,-;-,-,{g.e.0}" gives three rows of three cells, and
        /// "4,3:" in the eighth level gives four rows of three. A cell is "-", "x", a bare token
        /// such as "bou" or "egs", or a braced token with dot-separated fields. Some fields hold
        /// space-separated lists, as in "{sw.1 2.0}" or "{p.0 1 3 4.0}". The header is not derived
        /// from the body, so editing a row's length without changing the header leaves the two out
        /// of step. Within each pack, ids restart at 1 and run in order, so levels[i].id equals i +
        /// 1 in this data.
        /// </summary>
        public static PackInfo[] packs = new PackInfo[]
        {
            new PackInfo(new LevelInfo[]
            {
                new LevelInfo(1, "3,3:{g.s.0.1},-,-;-,x,-;-,-,{g.e.0}", 4, "Content/Assets/UI/Tutorials/Finish.spritesheet", "Content/Assets/UI/Tutorials/GoalScreen.png"),
                new LevelInfo(2, "4,5:{g.s.0.1},x,-,x,x;-,{c.3},-,x,{g.e.0};x,x,-,x,-;-,-,{c.2},-,{c.1}", 9, "Content/Assets/UI/Tutorials/Crack.spritesheet", "Content/Assets/UI/Tutorials/CrackScreen.png"),
                new LevelInfo(3, "4,4:{g.s.0.1},x,x,x;-,-,-,x;{t.0},x,-,-;x,x,{t.0},{g.e.0}", 3, "Content/Assets/UI/Tutorials/Teleport.spritesheet", "Content/Assets/UI/Tutorials/TeleportScreen.png"),
                new LevelInfo(4, "4,4:-,-,-,{g.s.0.1};-,x,x,-;-,x,x,{g.e.1};{g.s.1.1},-,-,{g.e.0}", 11),
                new LevelInfo(5, "5,5:{g.s.1.1},-,x,x,{g.s.0.1};-,x,x,x,-;-,-,{g.e.1},-,-;x,-,x,x,x;x,-,{g.e.0},x,x", 16),
                new LevelInfo(6, "5,5:{g.s.0.1},x,-,{g.s.1.1},-;-,x,{t.1},-,{g.e.1};-,x,x,x,-;-,x,{t.0},x,-;{t.0},x,{t.1},x,{g.e.0}", 18),
                new LevelInfo(7, "5,5:-,-,{g.e.2},-,-;{g.s.3.1},x,{g.s.0.1},x,-;{g.e.1},-,{c.2},{g.e.0},{g.s.1.1};-,x,-,x,-;-,-,{g.e.3},-,{g.s.2.1}", 21),
                new LevelInfo(8, "4,3:{g.e.1},{g.s.0.1},-;{g.e.2},x,{g.s.1.1};{g.e.0},{g.s.2.1},-;-,-,x", 18),
                new LevelInfo(9, "6,6:x,{t.0},{g.s.0.1},-,-,x;{t.0},x,-,-,x,{t.1};{t.1},-,x,x,{g.e.0},{g.e.1};{g.s.1.1},-,x,x,-,{g.e.2};{t.2},x,-,-,x,{t.3};x,{t.2},-,{g.s.2.1},{t.3},x", 10),
                new LevelInfo(10, "4,5:x,{g.s.2.1},x,-,x;{g.s.1.1},{g.s.0.1},-,{g.e.0},x;-,-,x,{g.e.1},x;-,-,x,-,x", 21),
                new LevelInfo(11, "4,5:{g.s.0.1},{g.e.1},x,{g.e.0},x;x,-,{c.2},-,{g.s.1.1};x,x,-,x,{c.1};x,x,-,x,-", 13),
                new LevelInfo(12, "6,6:x,{g.s.0.1},-,{g.s.1.1},x,x;x,-,{c.2},x,x,x;x,x,{c.2},-,-,{c.1};x,-,-,-,{c.1},{g.s.2.1};x,x,{g.e.0},x,x,x;x,{g.e.1},-,-,x,x", 20),
                new LevelInfo(13, "6,5:x,{g.s.0.1},{c.1},{g.s.1.1},x;x,{c.2},{g.s.2.1},{c.2},x;x,-,{c.1},-,x;x,{c.1},-,{c.2},x;x,x,{g.e.0},x,x;x,{g.e.1},-,-,x", 20),
                new LevelInfo(14, "6,8:{g.s.0.1},-,-,-,{t.0},-,{g.e.1},x;x,-,x,x,x,x,-,x;-,-,{c.1},-,{t.0},x,-,x;-,x,{g.s.1.1},x,x,x,-,{g.e.0};-,x,{c.1},-,-,x,-,x;-,-,-,x,-,-,-,x", 21),
                new LevelInfo(15, "6,6:{g.s.0.1},{c.1},{c.1},{c.1},{c.1},{g.s.3.1};{c.1},{g.e.2},{c.1},{c.1},{g.e.1},{c.1};{c.1},{c.1},{c.2},{c.2},{c.1},{c.1};{c.1},{c.1},{c.2},{c.2},{c.1},{c.1};{c.1},{g.e.3},{c.1},{c.1},{g.e.0},{c.1};{g.s.1.1},{c.1},{c.1},{c.1},{c.1},{g.s.2.1}", 32),
                new LevelInfo(16, "7,6:x,{g.s.0.1},{g.s.1.1},{g.s.2.1},{g.s.3.1},x;x,{c.2},{c.1},{c.1},{c.1},x;x,{c.2},{c.1},{c.2},{c.1},x;x,{c.1},{c.2},{c.2},{c.1},x;x,x,{g.e.1},{g.e.3},x,x;x,{c.1},{g.e.2},{g.e.0},-,x;x,-,{c.1},{c.1},-,x", 26),
                new LevelInfo(17, "7,7:{t.2},-,-,-,-,-,-;-,x,x,x,-,x,-;-,{t.2},{t.3},x,{t.0},{g.s.0.1},{t.1};x,x,x,x,x,x,-;{t.3},x,{t.0},x,{g.e.1},-,-;-,-,{g.e.0},x,x,x,x;-,{g.s.1.1},-,x,-,{c.2},{t.1}", 19),
                new LevelInfo(18, "6,6:x,x,x,{g.s.3.1},x,x;x,x,x,{g.e.0},x,x;{g.e.3},{g.s.0.1},x,-,x,-;{g.s.2.1},-,-,-,-,{g.e.1};x,x,x,-,x,-;x,{g.e.2},{g.s.1.1},-,-,x", 40),
                new LevelInfo(19, "5,5:-,{g.s.1.1},x,{g.s.0.1},x;{g.e.0},{t.0},{g.s.2.1},{c.2},{t.1};x,{c.1},{c.3},x,x;{t.1},{c.1},{g.e.2},{t.0},x;-,{c.1},{g.e.1},x,x", 15),
                new LevelInfo(20, "5,5:{g.s.0.1},{g.s.2.1},x,{g.s.3.1},{g.s.1.1};-,-,x,-,-;-,-,{g.e.0},-,-;-,{g.e.1},{g.e.3},{g.e.2},-;-,-,x,-,-", 25),
                new LevelInfo(21, "5,5:{g.s.0.1},{t.0},{g.s.1.1},{t.0},{g.s.2.1};x,x,x,x,{t.1};{t.1},{g.e.3},{g.s.3.1},{c.1},{g.e.1};{g.e.2},x,{t.2},x,x;{t.2},{c.2},{c.2},-,{g.e.0}", 28)
            }, 0),
            new PackInfo(new LevelInfo[]
            {
                new LevelInfo(1, "2,5:{g.s.0.1},{t.0},x,{t.0},{g.s.1.1};{sw.0.0},{g.e.1},x,-,{g.e.0}", 7, "Content/Assets/UI/Tutorials/Switch.spritesheet", "Content/Assets/UI/Tutorials/SwitchScreen.png"),
                new LevelInfo(2, "3,5:-,{g.s.1.1},x,{g.s.0.1},-;x,{sw.0.0},x,x,{dw.0.0};-,{g.e.1},-,x,{g.e.0}", 5, "Content/Assets/UI/Tutorials/DisappearingWall.spritesheet", "Content/Assets/UI/Tutorials/DisappearingWallScreen.png"),
                new LevelInfo(3, "2,3:{g.s.0.1},{p.0.0},{dw.0};-,{dw.0.0},{g.e.0}", 3, "Content/Assets/UI/Tutorials/PressurePlate.spritesheet", "Content/Assets/UI/Tutorials/PressurePlateScreen.png"),
                new LevelInfo(4, "6,5:{g.s.1.1},{p.0.0},x,{t.1},{t.2};{dw.0},x,{g.e.1},x,-;-,-,{t.1},x,x;x,{p.0.0},{dw.0},-,x;x,-,x,{g.s.0.1},-;{g.e.0},{sw.1 2.0},-,x,{t.2}", 15),
                new LevelInfo(5, "4,5:{g.e.3},-,{sw.0.0},{g.e.2},{g.s.1.1};{t.0},{g.s.0.1},{t.1},{g.s.3.1},{t.0};{g.e.1},-,{g.s.2.1},-,-;-,-,{t.1},{g.e.0},-", 13),
                new LevelInfo(6, "7,7:x,{g.s.0.1},-,-,{t.0},{g.s.1.1},-;{t.3},x,x,x,x,x,-;{t.2},x,-,-,{t.0},x,-;-,x,{t.2},x,x,x,-;-,x,{sw.2.0},-,{t.1},x,-;-,x,x,x,x,x,{t.3};{t.1},{g.e.0},-,-,-,{g.e.1},{c.1}", 21),
                new LevelInfo(7, "6,7:x,{g.s.0.1},x,{g.s.2.1},x,{g.s.1.1},x;x,{t.0},x,{dw.0.0},x,{sw.0.0},x;x,{sw.1.0},x,{dw.1.0},x,{t.0},x;x,{t.1},x,{dw.2.0},x,{sw.2.0},x;x,-,x,{t.2},x,{t.2},x;x,{g.e.2},{t.1},{g.e.1},-,{g.e.0},x", 26),
                new LevelInfo(8, "8,6:-,-,{g.s.0.1},-,-,{g.s.2.1};x,x,x,x,x,-;{g.e.1},{sw.2.0},{c.2},{sw.1.0},x,{c.2};x,x,x,{c.1},x,-;{t.2},{t.1},x,{g.s.1.1},-,{dw.1};{g.e.2},x,x,-,-,{t.1};{c.1},x,x,{dw.2.0},x,-;-,-,x,{t.2},x,{g.e.0}", 26),
                new LevelInfo(9, "3,5:-,{p.1.0},{dw.0.0},{g.s.2.1},{g.e.0};{g.e.2},-,{p.0.0},{dw.1.0},x;-,{g.s.0.1},-,-,x", 17),
                new LevelInfo(10, "6,7:-,x,x,x,-,x,{t.0};{g.e.0},{dw.3.0},{g.s.0.1},{p.0.0},{p.4.0},x,{c.1};{dw.0.0},x,x,{dw.2.0},x,x,{dw.0};{g.e.1},{dw.4.0},{g.e.2},{sw.3.0},{c.2},{dw.0},{g.s.1.1};-,x,x,x,x,x,x;-,x,-,{t.0},{sw.2.0},-,{g.s.2.1}", 32),
                new LevelInfo(11, "4,4:{g.s.0.1},x,{t.2},{p.1.0};-,-,{dw.0.0},{p.0.0};x,-,{dw.1.0},{g.s.2.1};-,-,{t.2},{g.e.0}", 11),
                new LevelInfo(12, "4,6:-,{g.s.3.1},{dw.2.0},{c.3},{g.s.0.1},{p.2.0};x,{p.1.0},x,{p.0.0},x,x;{g.e.0},{dw.0.0},{dw.1.0},-,{g.e.3},{p.2.0};x,x,x,x,x,x", 19),
                new LevelInfo(13, "6,6:{g.s.2.1},-,{p.1.0},{p.2.0},-,{g.s.1.1};x,{g.e.2},{p.0.0},-,{g.e.1},x;x,x,x,x,x,x;{t.0},{t.1},x,{t.0},x,x;x,x,{dw.2},{t.1},-,{g.e.3};{g.e.0},{g.s.3.1},-,x,-,{g.s.0.1}", 22),
                new LevelInfo(14, "5,7:{g.s.0.1},{c.1},{g.s.1.1},{c.1},{g.s.2.1},{c.1},{g.s.3.1};-,{c.1},-,{c.1},-,{c.1},-;-,x,-,{c.2},-,x,-;-,x,-,x,-,x,-;{g.e.3},x,{g.e.2},x,{g.e.1},x,{g.e.0}", 36),
                new LevelInfo(15, "7,7:{sw.5.0},{dw.6.0},{g.e.2},{t.0},x,{t.0},{g.s.1.1};{dw.4.0},x,-,-,x,-,{sw.6.0};{c.1},-,{sw.1.0},{c.1},x,-,x;{dw.1.0},x,x,{g.e.0},x,{g.e.1},x;{sw.2.0},{g.e.3},{t.2},{dw.5.0},x,x,x;{c.2},x,{dw.7.0},{dw.5.0},{t.2},-,{g.s.3.1};{g.s.2.1},{c.2},{sw.4.0},{dw.5.0},{sw.7.0},-,{g.s.0.1}", 36),
                new LevelInfo(16, "6,6:{p.1.0},x,-,-,x,{p.2.0};{g.s.0.1},{dw.3.0},{g.e.0},{g.e.1},{dw.1.0},{g.s.1.1};x,x,-,-,x,x;x,x,-,-,x,x;{g.s.2.1},{dw.2.0},{g.e.2},{p.3.0},{dw.0.0},{g.s.3.1};{p.0.0},x,-,{g.e.3},x,x", 17),
                new LevelInfo(17, "8,8:-,-,{g.s.2.1},x,{c.1},-,{t.2},x;-,{t.1},-,{dw.0.0},{t.0},x,x,x;x,x,x,x,{g.e.2},{c.1},{g.s.0.1},-;{t.0},{c.2},{g.e.3},{c.1},{c.1},x,x,-;x,x,x,{c.1},{c.1},{g.e.1},{sw.0.0},-;x,{g.s.3.1},x,{g.e.0},x,x,x,x;x,{sw.1.0},x,{t.2},x,-,{t.1},-;x,-,-,{c.1},-,{g.s.1.1},-,-", 43),
                new LevelInfo(18, "7,7:{g.s.0.1},{g.s.1.1},{g.s.2.1},{g.s.3.1},x,{g.e.0},x;{c.2},x,{c.1},-,x,-,x;{c.2},x,x,-,{c.1},{c.1},{c.1};-,{sw.2.0},{dw.3.0},-,{c.1},{dw.2.0},{sw.0.0};x,{dw.1.0},x,{dw.0.0},x,-,-;x,{g.e.2},{g.e.1},{c.1},x,{sw.1.0},{dw.3.0};x,{c.1},{sw.3.0},-,x,x,{g.e.3}", 56),
                new LevelInfo(19, "6,6:{g.s.1.1},{g.s.3.1},{g.e.1},{t.1},{g.s.2.1},{g.s.0.1};-,x,-,-,x,{c.2};{t.1},-,-,x,{sw.2.0},{g.e.0};{t.0},{g.e.3},x,x,x,-;{dw.2.0},x,-,{t.0},-,-;{sw.0.0},x,{g.e.2},-,x,x", 47),
                new LevelInfo(20, "6,6:-,{g.s.0.1},-,x,-,x;{p.3.0},x,-,{t.0},{dw.2.0},{g.e.1};x,{g.e.2},x,{g.s.2.1},{g.e.3},{dw.3.0};-,{g.s.1.1},-,x,{p.2.0},-;{p.1.0},{dw.1.0},{t.0},-,{g.s.3.1},-;x,{g.e.0},x,-,-,x", 23),
                new LevelInfo(21, "7,7:{g.s.0.1},-,{g.s.1.1},-,-,{g.s.2.1},{g.s.3.1};{dw.0.0},{dw.0.0},{p.0.0},{dw.0.0},{dw.0.0},{dw.0.0},{dw.0.0};{dw.0.0},{p.0.0},{dw.0.0},{dw.0.0},{dw.0.0},{p.0.0},{dw.0.0};{p.0.0},{dw.0.0},{dw.0.0},{p.0.0},{dw.0.0},{dw.0.0},{dw.0.0};{dw.0.0},{g.e.2},{dw.0.0},{dw.0.0},{g.e.1},{dw.0.0},{g.e.0};{dw.0.0},{dw.0.0},{dw.0.0},{dw.0.0},{dw.0.0},{dw.0.0},{dw.0.0};{g.e.3},-,-,-,-,-,-", 40)
            }, 0),
            new PackInfo(new LevelInfo[]
            {
                new LevelInfo(1, "3,4:x,-,{dw.0.0},{g.e.0};{p.0.0},bou,-,x;-,{g.s.0.1},-,x", 5),
                new LevelInfo(2, "2,6:{g.s.1.1},-,x,-,{g.e.1},-;{g.e.0},x,-,x,egs,{g.s.0.1}", 3),
                new LevelInfo(3, "4,6:x,x,{g.e.1},-,-,x;-,{g.s.0.1},bou,-,bou,-;x,x,x,{g.s.1.1},-,x;x,x,x,x,{g.e.0},x", 13),
                new LevelInfo(4, "4,5:x,{g.s.0.1},-,-,-;-,-,{c.1},bou,{g.s.1.1};{g.e.0},x,{p.0.0},x,{dw.0.0};-,x,x,x,{g.e.1}", 9),
                new LevelInfo(5, "6,5:-,-,-,-,{dw.1.0};{g.s.0.1},bou,-,x,{g.e.0};-,{t.0},x,{p.1.0},x;x,-,-,-,-;-,x,-,{t.0},{g.s.1.1};x,{g.e.1},{dw.1.0},-,-", 19),
                new LevelInfo(6, "6,5:-,-,-,{g.s.1.1},x;-,{g.s.0.1},x,-,x;x,-,-,bou,-;x,{sw.0.0},x,{dw.0.0},-;{dw.2.0},{dw.2.0},-,{p.2.0},-;{g.e.0},{dw.2.0},-,{g.e.1},-", 16),
                new LevelInfo(7, "3,6:{g.e.0},{dw.0},-,{p.0.0},-,{g.s.2.1};-,bou,{g.s.0.1},bou,-,{g.e.2};x,x,{g.e.1},-,{g.s.1.1},-", 8),
                new LevelInfo(8, "5,5:{g.s.2.1},-,x,x,x;-,x,x,-,x;-,x,-,{g.s.1.1},-;{g.e.2},-,{g.s.0.1},bou,{g.e.0};x,x,-,{g.e.1},egs", 11),
                new LevelInfo(9, "3,6:{g.s.0.1},-,{g.e.0},-,{g.s.1.1},{g.e.2};-,{g.e.1},bou,{g.s.2.1},bou,-;x,-,x,x,x,egs", 9),
                new LevelInfo(10, "5,5:x,-,{g.s.2.1},{g.e.0},-;{g.e.1},{g.s.3.1},bou,-,{g.e.3};-,-,egs,bou,{g.s.0.1};-,bou,{g.s.1.1},-,-;x,-,-,{g.e.2},x", 12),
                new LevelInfo(11, "4,6:-,{g.e.1},{dw.0.0},-,bou,{g.s.1.1};-,{g.s.0.1},bou,-,{g.e.0},-;-,{g.e.2},bou,{g.s.2.1},bou,{p.0.0};x,-,x,x,x,-", 18),
                new LevelInfo(12, "5,6:x,{g.e.2},-,{g.e.1},-,x;x,{g.s.0.1},{c.2},bou,{g.e.0},x;-,{c.1},bou,{g.s.2.1},-,x;x,-,-,-,{g.s.1.1},x;x,x,x,x,x,x", 14),
                new LevelInfo(13, "6,5:x,{g.s.0.1},{p.1.0},{sw.2.0},x;x,-,bou,-,x;-,-,bou,-,{sw.0.0};x,{dw.2.0},bou,{dw.0.0},x;-,-,{dw.1.0},-,-;x,{dw.0.0},{g.e.0},{dw.2.0},x", 10),
                new LevelInfo(14, "7,7:-,x,x,-,x,x,{g.e.0};x,{t.0},{t.1},{t.2},{t.3},{t.4},-;x,{t.7},bou,bou,bou,{t.5},x;-,{t.6},bou,{g.s.0.1},bou,{t.6},-;x,{t.5},bou,bou,bou,{t.7},x;x,{t.4},{t.3},{t.2},{t.1},{t.0},x;-,x,x,-,x,x,-", 7),
                new LevelInfo(15, "6,5:x,-,-,egs,x;x,{g.s.0.1},{g.e.1},bou,{g.e.3};-,bou,{c.2},{g.s.1.1},{c.1};-,egs,{g.s.3.1},{c.1},{g.e.0};x,{g.e.2},-,{g.s.2.1},-;x,-,-,egs,x", 11),
                new LevelInfo(16, "7,6:{t.1},{t.7},{t.3},{t.4},x,x;{t.5},{t.2},-,{t.5},x,-;{t.6},-,-,{t.6},x,x;{t.4},{t.2},{t.3},{sw.0.0},x,-;x,x,x,x,x,x;{g.s.0.1},{t.1},-,x,-,-;{g.s.1.1},bou,{t.7},{dw.0.0},{g.e.1},{g.e.0}", 18),
                new LevelInfo(17, "6,6:{g.s.0.1},-,-,{t.0},{p.2 1.0},{t.1};x,{dw.2},-,-,x,-;-,{p.3 2 1.0},x,x,-,{g.s.1.1};{g.e.0},{t.0},bou,{t.1},x,-;-,bou,x,{g.e.1},x,x;{g.s.2.1},-,-,{dw.3},-,{g.e.2}", 21),
                new LevelInfo(18, "7,7:{p.2.0},{g.s.1.1},{p.3.0},x,x,{g.s.0.1},x;-,bou,-,-,x,{g.e.2},x;{dw.4.0},-,{g.s.2.1},bou,{dw.3.0},-,x;{g.e.1},x,x,-,x,{dw.2.0},x;x,{p.4.0},-,{dw.2.0},-,-,x;-,-,-,x,x,bou,-;{g.e.0},x,x,x,{p.4.0},-,-", 32),
                new LevelInfo(19, "5,6:x,x,x,x,x,x;x,{g.s.2.1},-,-,{g.e.2},x;x,-,bou,bou,{g.s.1.1},x;x,{g.e.1},{g.s.0.1},bou,{g.e.0},x;x,x,x,x,x,x", 23),
                new LevelInfo(20, "5,5:-,{c.1},{g.e.2},{c.1},-;{g.s.0.1},{c.2},{g.e.3},egs,{c.1};x,{g.s.2.1},{c.2},{g.e.1},{g.e.0};-,x,{g.s.1.1},{c.1},{c.1};x,-,x,{g.s.3.1},-", 18),
                new LevelInfo(21, "6,6:{g.s.2.1},{c.1},{p.1.0},{p.2.0},{c.1},{g.s.1.1};x,{g.e.2},{p.0.0},{c.3},{g.e.1},x;{t.0},{t.1},x,x,x,{dw.2};x,x,x,{t.0},x,bou;{g.s.3.1},-,{dw.2},{t.1},-,{g.e.3};{g.e.0},-,-,x,{g.s.0.1},-", 34),
                new LevelInfo(22, "7,8:-,x,-,-,-,{t.0},-,{g.s.1.1};x,x,-,x,x,bou,x,x;{g.e.1},{dw.3.0},bou,{g.s.2.1},-,{c.2},{p.0 1 3 4.0},-;x,x,{c.1},x,x,x,{dw.1.0},x;{t.0},{c.2},bou,{g.e.2},{g.s.0.1},bou,{p.0 1 3 4.0},x;-,x,x,{dw.4.0},x,x,-,x;{g.e.0},{dw.4.0},-,{dw.4.0},x,-,-,x", 29),
                new LevelInfo(23, "8,7:-,-,{g.s.0.1},{g.s.1.1},-,-,-;-,{p.0.0},-,{p.0.0},bou,-,-;bou,bou,bou,bou,-,bou,bou;-,{g.s.2.1},{c.1},-,{c.1},{g.s.3.1},-;-,bou,-,bou,-,bou,-;{dw.0.0},{dw.0.0},{dw.0.0},{dw.0.0},{dw.0.0},{dw.0.0},{dw.0.0};{g.e.0},-,{g.e.1},-,{g.e.3},{dw.0},{g.e.2};-,-,-,egs,-,{c.1},-", 49),
                new LevelInfo(24, "7,6:-,{g.s.0.1},{g.s.1.1},{g.s.2.1},{g.s.3.1},-;-,bou,bou,bou,bou,-;{c.1},x,{c.2},{c.2},{c.1},{c.1};{c.1},{c.1},{c.3},{c.1},{c.2},{c.2};{c.1},{g.e.2},{c.2},egs,{g.e.1},{c.1};{c.1},{c.1},{g.e.3},{g.e.0},{c.1},{c.1};x,-,-,-,-,x", 40),
                new LevelInfo(25, "6,6:-,x,x,x,{t.3},{dw.4};x,{g.s.0.1},{g.e.1},{g.s.1.1},x,{g.e.2};x,{p.1.0},{t.3},{p.2 3.0},x,x;x,{g.s.2.1},{t.1},{t.2},x,-;-,x,x,x,{t.1},-;{t.2},{p.4.0},egs,x,-,{g.e.0}", 40)
            }, 40),
            new PackInfo(new LevelInfo[]
            {
                new LevelInfo(1, "6,5:x,x,x,x,-;x,{g.s.2.1},x,-,x;{g.s.1.1},{g.s.0.1},-,{g.e.0},x;-,-,x,{g.e.1},x;-,-,x,-,x;x,x,x,x,-", 21)
            }, 0)
        };

        /// <summary>
        /// A second, flat list of 24 levels with ids 1 to 24, kept apart from packs. None of these
        /// entries has tutorial assets, because all use the three-argument constructor. Some
        /// layouts repeat ones found in the packs, sometimes with a different id or move count. For
        /// example, entry 3 here uses the same layout and count of 11 as the fourth level of the
        /// first pack. Entry 2 is the only layout in this file that uses "fw" tokens. Changing a
        /// level in one array does not change its copy in the other.
        /// </summary>
        public static LevelInfo[] info = new LevelInfo[]
        {
            new LevelInfo(1, "3,3:{g.s.0.1},-,-;-,x,-;-,-,{g.e.0}", 4),
            new LevelInfo(2, "6,6:{sw.0.0},{sw.1.0},{sw.2.0},-,-,{g.s.0.1};-,-,-,{p.3.0},-,{g.e.0};{t.2},{dw.1.0},{fw.0.0},-,-,-;-,-,-,-,{t.2},-;-,{fw.2.0},-,{fw.1.0},-,{dw.0.0};-,-,{t.3},-,{t.3},-", 5),
            new LevelInfo(3, "4,4:-,-,-,{g.s.0.1};-,x,x,-;-,x,x,{g.e.1};{g.s.1.1},-,-,{g.e.0}", 11),
            new LevelInfo(4, "5,5:{g.s.1.1},-,x,x,{g.s.0.1};-,x,x,x,-;-,-,{g.e.1},-,-;x,-,x,x,x;x,-,{g.e.0},x,x", 16),
            new LevelInfo(5, "5,5:{g.s.0.1},-,x,{g.e.0},x;x,-,-,-,{g.s.1.1};x,-,x,-,x;x,-,x,x,x;x,{g.e.1},x,x,x", 15),
            new LevelInfo(6, "4,3:{g.e.1},{g.s.0.1},-;{g.e.2},x,{g.s.1.1};{g.e.0},{g.s.2.1},-;-,-,x", 18),
            new LevelInfo(7, "6,5:x,x,x,x,-;x,{g.s.2.1},x,-,x;{g.s.1.1},{g.s.0.1},-,{g.e.0},x;-,-,x,{g.e.1},x;-,-,x,-,x;x,x,x,x,-", 21),
            new LevelInfo(8, "6,6:x,-,x,x,-,-;-,{g.s.0.1},-,-,-,x;-,x,-,x,-,-;-,-,x,-,-,-;x,-,{g.s.1.1},x,-,{g.s.2.1};x,x,-,{g.s.3.1},x,{g.e.3}", 64),
            new LevelInfo(9, "6,6:x,x,x,{g.s.3.1},x,x;x,x,x,{g.e.0},x,x;{g.e.3},{g.s.0.1},x,-,x,-;{g.s.2.1},-,-,-,-,{g.e.1};x,x,x,-,x,-;x,{g.e.2},{g.s.1.1},-,-,x", 40),
            new LevelInfo(10, "5,5:{g.s.0.1},{g.s.2.1},x,{g.s.3.1},{g.s.1.1};-,-,x,-,-;-,-,{g.e.0},-,-;-,{g.e.1},{g.e.3},{g.e.2},-;-,-,x,-,-", 25),
            new LevelInfo(11, "4,5:{g.s.0.1},{g.e.1},x,{g.e.0},x;x,-,{c.2},-,{g.s.1.1};x,x,-,x,{c.1};x,x,-,x,-", 13),
            new LevelInfo(12, "6,6:x,{g.s.0.1},-,{g.s.1.1},x,x;x,-,{c.2},x,x,x;x,x,{c.2},-,-,{c.1};x,-,-,-,{c.1},{g.s.2.1};x,x,{g.e.0},x,x,x;x,{g.e.1},-,-,x,x", 20),
            new LevelInfo(13, "6,6:x,{g.s.0.1},{c.1},{g.s.1.1},x,x;x,{c.2},{g.s.2.1},{c.2},x,x;x,-,{c.1},-,x,x;x,{c.1},-,{c.2},x,x;x,x,{g.e.0},x,x,x;x,{g.e.1},-,-,x,x", 20),
            new LevelInfo(14, "4,4:{g.s.0.1},-,-,x;{t.0},x,-,-;x,x,x,-;x,x,{t.0},{g.e.0}", 2),
            new LevelInfo(15, "5,5:{g.s.0.1},x,-,{g.s.1.1},-;-,x,{t.1},-,{g.e.1};-,x,x,x,-;-,x,{t.0},x,-;{t.0},x,{t.1},x,{g.e.0}", 18),
            new LevelInfo(16, "6,6:x,{t.0},{g.s.0.1},-,-,x;{t.0},x,-,-,x,{t.1};{t.1},-,x,x,{g.e.0},{g.e.1};{g.s.1.1},-,x,x,-,{g.e.2};{t.2},x,-,-,x,{t.3};x,{t.2},-,{g.s.2.1},{t.3},x", 10),
            new LevelInfo(17, "6,8:{g.s.0.1},-,-,-,{t.0},-,{g.e.1},x;-,x,x,x,x,x,-,x;-,x,{c.1},-,{t.0},x,-,x;-,x,{g.s.1.1},x,x,x,-,x;-,x,-,x,-,-,-,{g.e.0};-,-,-,-,-,x,x,x", 22),
            new LevelInfo(18, "4,5:{g.s.0.1},{t.0},x,{t.0},-;{sw.0.0},-,x,-,{g.e.0};-,-,x,-,-;{g.e.1},-,x,-,{g.s.1.1}", 13),
            new LevelInfo(19, "5,7:{g.e.1},{t.2},{c.1},{g.e.0},-,{g.s.1.1},{t.1};-,x,x,x,x,x,-;-,-,{t.0},{t.1},{t.2},-,-;x,x,x,x,x,x,x;-,-,{t.0},{g.s.0.1},{sw.0 1 2.0},-,-", 10),
            new LevelInfo(20, "7,7:x,{g.s.0.1},-,-,{t.0},{g.s.1.1},-;{t.3},x,x,x,x,x,-;{t.2},x,-,-,{t.0},x,-;-,x,{t.2},x,x,x,-;-,x,{sw.2.0},-,{t.1},x,-;-,x,x,x,x,x,{t.3};{t.1},{g.e.0},-,-,-,{g.e.1},{c.1}", 21),
            new LevelInfo(21, "5,6:-,{g.s.1.1},-,x,-,{g.s.0.1};{t.1},-,-,x,-,{sw.1.0};x,x,{sw.0.0},x,x,{dw.0.0};{t.1},-,{g.e.1},-,x,{g.e.0};x,x,x,x,x,x", 9),
            new LevelInfo(22, "7,7:{t.2},-,-,-,-,-,-;-,x,x,x,-,x,-;-,{t.2},{t.3},x,{t.0},{g.s.0.1},{t.1};x,x,x,x,x,x,-;{t.3},x,{t.0},x,{g.e.1},-,-;-,-,{g.e.0},x,x,x,x;-,{g.s.1.1},-,x,-,{c.2},{t.1}", 19),
            new LevelInfo(23, "5,7:{g.s.0.1},{c.1},{g.s.1.1},{c.1},{g.s.2.1},{c.1},{g.s.3.1};-,{c.1},-,{c.1},-,{c.1},-;-,x,-,{c.2},-,x,-;-,x,-,x,-,x,-;{g.e.3},x,{g.e.2},x,{g.e.1},x,{g.e.0}", 36),
            new LevelInfo(24, "6,6:{g.s.1.1},{g.s.3.1},{g.e.1},{t.1},{g.s.2.1},{g.s.0.1};-,x,-,-,x,{c.2};{t.1},-,-,x,{sw.2.0},{g.e.0};{t.0},{g.e.3},x,x,x,-;{dw.2.0},x,-,{t.0},-,-;{sw.0.0},x,{g.e.2},-,x,x", 50)
        };

        /// <summary>
        /// Groups an ordered array of levels with a single threshold value. Both fields are public
        /// and mutable, and the instances in packs are shared static objects, so a write through
        /// any reference is seen by every reader.
        /// </summary>
        public class PackInfo
        {
            /// <summary>
            /// In the shown data, only the third pack has a nonzero value (40); the other three
            /// packs pass 0.
            /// </summary>
            public int scoreNeededToUnlockNextPack;
            /// <summary>
            /// The constructor stores the array reference it receives. The PackInfo and the caller
            /// therefore share one array, and later changes to that array's elements show through
            /// this field.
            /// </summary>
            public LevelsInfo.LevelInfo[] levels;
            /// <summary>
            /// The first argument becomes levels and the second, x, becomes
            /// scoreNeededToUnlockNextPack. Neither is checked, so a null array or a negative
            /// threshold is stored as given.
            /// </summary>
            public PackInfo(LevelsInfo.LevelInfo[] levels, int x)
            {
                this.levels = levels;
                this.scoreNeededToUnlockNextPack = x;
            }
        }

        /// <summary>
        /// Describes one level: an id, a layout string, a move count, optional tutorial asset paths
        /// and a tipWatched flag. The four constructors differ only in how many of these fields
        /// they fill. Any field not passed keeps its default: 0 for the integers, null for the
        /// strings and false for the flag.
        /// </summary>
        public class LevelInfo
        {
            /// <summary>
            /// Set only by the three- and five-argument constructors, and every entry in this file
            /// passes a positive value. It ranges from 2 (entry 14 of info) to 64 (entry 8 of
            /// info). A LevelInfo made with the one- or two-argument constructor keeps 0 here.
            /// </summary>
            public int maxMovesForGem;
            /// <summary>
            /// Unique only within one array. Every pack restarts at 1, and info uses 1 to 24 as
            /// well, so the same id appears in several places. Code that needs to identify a level
            /// uniquely must also track which pack or array it came from.
            /// </summary>
            public int id;
            /// <summary>
            /// Despite the name, this holds the inline layout text itself, not a path. It stays
            /// null when a level is built with the one-argument constructor.
            /// </summary>
            public string file;
            /// <summary>
            /// Relative content paths, set only through the five-argument constructor. In this file
            /// they always point under Content/Assets/UI/Tutorials/, with a .spritesheet file here
            /// and a .png file below. A null value here or in the next field means the level has no
            /// tutorial.
            /// </summary>
            public string spriteSheetTutorial = null;
            public string screenTutorial = null;
            /// <summary>
            /// The only field here that is not fixed by the level data. Because the LevelInfo
            /// objects live in static arrays, setting this flag on one entry keeps it set on that
            /// shared object for as long as the process runs. It is not copied to the matching
            /// layout in the other array.
            /// </summary>
            public bool tipWatched = false;

            /// <summary>
            /// Leaves file null and maxMovesForGem at 0. No entry in this file uses this
            /// constructor.
            /// </summary>
            public LevelInfo(int id)
            {
                this.id = id;
            }

            /// <summary>
            /// Sets id and layout but leaves maxMovesForGem at 0. No entry in this file uses this
            /// constructor either.
            /// </summary>
            public LevelInfo(int id, string file)
            {
                this.id = id;
                this.file = file;
            }

            /// <summary>
            /// Used by most entries. Setting the two tutorial fields to null repeats their field
            /// initializers, so the result is the same as leaving those lines out.
            /// </summary>
            public LevelInfo(int id, string file, int maxMovesForGem)
            {
                this.id = id;
                this.file = file;
                this.maxMovesForGem = maxMovesForGem;
                this.spriteSheetTutorial = null;
                this.screenTutorial = null;
            }

            /// <summary>
            /// Used only by the first three levels of the first two packs, which are the entries
            /// that come with tutorial assets. The two paths are stored without checking that the
            /// files exist or that either path is non-null.
            /// </summary>
            public LevelInfo(int id, string file, int maxMovesForGem, string spriteSheetTutorial, string screenTutorial)
            {
                this.id = id;
                this.file = file;
                this.maxMovesForGem = maxMovesForGem;
                this.spriteSheetTutorial = spriteSheetTutorial;
                this.screenTutorial = screenTutorial;
            }
        }
    }
}
