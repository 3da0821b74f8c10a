/*
 * Builds a playable board for tests. CreateScene turns the layout into a Level through
 * LevelsHelpers and builds its entities through ScenesHelpers. It then creates a LevelLogic, wires
 * it to the gems subpanel, the level panel and the zoom component, and puts keyboard and touch
 * input on the same entity. Open queues the scene as the current context and runs one phone frame,
 * which applies the switch and initializes the scene. Until that frame, Level, Items and Logic are
 * null.
 */
using System.Collections.Generic;
using Last_Move.Behaviors;
using Last_Move.Behaviors.UI;
using Last_Move.Behaviors.UI.Level;
using Last_Move.Helpers;
using Last_Move.Input;
using Last_Move.LevelItems;
using WaveEngine.Framework;
using WaveEngine.Framework.Services;

namespace Last_Move.Tests
{
    /// <summary>
    /// A board built from a layout and played by LevelLogic, joined the way LevelScene joins them.
    /// </summary>
    class BoardScene : Scene
    {
        private readonly string layout;

        public BoardScene(string layout)
        {
            this.layout = layout;
        }

        public Level Level { get; private set; }

        public List<ActiveItem> Items { get; private set; }

        public LevelLogic Logic { get; private set; }

        /// <summary>
        /// Holds the latest count passed to MovedGemAction. Completions gets one entry, the move
        /// count, for each LevelCompletedAction call.
        /// </summary>
        public int Moves { get; private set; }

        public List<int> Completions { get; } = new List<int>();

        /// <summary>
        /// Builds the board and makes it the current scene.
        /// </summary>
        public static BoardScene Open(GameDriver driver, string layout)
        {
            var scene = new BoardScene(layout);
            // With false, the previous context's scenes are not disposed, so their timers and
            // actions keep running.
            WaveServices.ScreenContextManager.To(new ScreenContext(scene), false);
            driver.Phone.Frame();
            return scene;
        }

        public GemStart Gem(int id)
        {
            // List.Find gives null when no item has that id, so an unknown id throws
            // NullReferenceException rather than returning null.
            return this.Items.Find(item => item.Item.Id == id).Item;
        }

        protected override void CreateScene()
        {
            this.Level = LevelsHelpers.ResolveLevel(this.layout);
            this.Items = ScenesHelpers.BuildLevel(this.EntityManager, this.Level, out Entity levelPanel, out Entity subpanel, out Entity zoomButton, out Entity linkButton);
            var gems = subpanel.FindComponent<ActiveItemsSubpanelComponent>();
            gems.CreateGemEntites(this.Items);
            this.Logic = new LevelLogic
            {
                ActiveLevelItems = this.Items,
                Level = this.Level,
                MovedGemAction = moves => this.Moves = moves,
                LevelCompletedAction = moves => this.Completions.Add(moves),
                ActivateCurrentGem = gems.activateGem,
                GrayOutCompletedGem = gems.GrayOutCompletedGem,
            };
            // Logic is added to the scene on an entity, not only referenced, so it runs as a
            // component alongside the input behaviors.
            this.EntityManager.Add(new Entity().AddComponent(this.Logic).AddComponent(new KeyboardBehavior()).AddComponent(new TouchBehavior()));
            levelPanel.FindComponent<LevelPanelBehavior>().LevelLogic = this.Logic;
            levelPanel.FindComponent<ZoomComponent>().LevelLogic = this.Logic;
        }
    }
}
