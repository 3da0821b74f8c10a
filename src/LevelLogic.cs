/*
 * Runs the turn-based puzzle rules for one level. Keyboard and touch callbacks feed ActionMove,
 * which either moves the current gem or pushes a boulder across a grid with two layers, both
 * indexed [x, y]: a floor layer (Level.LevelItems) and a movable layer (Level.ActionItems). Gems
 * take turns in ActiveLevelItems order, and every counted move advances the turn through
 * GetNextActiveItem and ChangePointer and raises the host callbacks. After a gem steps, gemMoved
 * updates end-marker animations and notifies the floor items it left and entered. Update checks
 * for completion each frame, reports it once and saves the move count in the background.
 */
using System;
using WaveEngine.Common.Math;
using WaveEngine.Framework;
using WaveEngine.Framework.Services;
using System.Collections.Generic;
using WaveEngine.Framework.Graphics;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Common;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Attributes;
using Last_Move.LevelItems;
using Last_Move.Input;
using WaveEngine.Framework.Managers;
using WaveEngine.Framework.Threading;
using WaveEngine.Components.Animation;
using Last_Move.Scenes;
using Last_Move.Levels;

namespace Last_Move
{
	public class LevelLogic : Behavior
	{
        /// <summary>
        /// Direction a gem is asked to move; GetDirectionVector turns it into a one-cell grid step.
        /// </summary>
        public enum MovingDirection
        {
            Up,
            Down,
            Left,
            Right
        }

        /// <summary>
        /// Moves taken in this level; raised through MovedGemAction after each counted move and
        /// saved as the level score on completion.
        /// </summary>
        private int movesCount;

        /// <summary>
        /// Set once the level is found complete, so the completion callback and the score save
        /// happen only once.
        /// </summary>
        private bool levelCompleted;

        /// <summary>
        /// Gems that take turns; index 0 moves first, and these indices are what the
        /// ActivateCurrentGem and GrayOutCompletedGem callbacks receive.
        /// </summary>
        public List<ActiveItem> ActiveLevelItems { get; set; }

        /// <summary>
        /// MovedGemAction receives the running move count, while MovedGemZoomAction receives the
        /// number of gems still active.
        /// </summary>
        public Action<int> MovedGemAction { get; set; }
        public Action<int> LevelCompletedAction { get; set; }
        public Action<int> MovedGemZoomAction { get; set; }

        /// <summary>
        /// Receives the ActiveLevelItems index of the gem whose turn begins, or -1 when
        /// GetNextActiveItem finds no active gem.
        /// </summary>
        public Action<int> ActivateCurrentGem { get; set; }

        public Action<int> GrayOutCompletedGem { get; set; }

        /// <summary>
        /// LevelId and LevelPackIndex select the entry in LevelsInfo.packs when the score is saved.
        /// </summary>
        public int LevelId { get; set; }

        public int LevelPackIndex { get; set; }

        public Level Level { get; set; }

		/// <summary>
		/// The gem whose turn it is; null once no gem is active, which makes ActionMove ignore
		/// input.
		/// </summary>
		public ActiveItem currentlyActiveItem { get; private set; }

        /// <summary>
        /// Marked as required on the same entity; Initialize routes its direction and pause
        /// callbacks into this class.
        /// </summary>
        [RequiredComponent]
        private KeyboardBehavior input;

        [RequiredComponent]
        private TouchBehavior inputTouch;

        private WaveEngine.Common.Input.KeyboardState previousKeyboardState;
        private WaveEngine.Common.Input.KeyboardState currentKeyboardState;

        public bool LevelCompeted
        {
            get { return levelCompleted; }
        }

        /// <summary>
        /// ActiveLevelItems must already be filled or this throws; the first gem gets the turn and
        /// is the only one with its pointer shown.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            input.ActionUp = ActionUp;
            input.ActionDown = ActionDown;
            input.ActionLeft = ActionLeft;
            input.ActionRight = ActionRight;
            input.ActionPause = ActionPause;
            inputTouch.ActionUp = ActionUp;
            inputTouch.ActionDown = ActionDown;
            inputTouch.ActionLeft = ActionLeft;
            inputTouch.ActionRight = ActionRight;
            // Level gets the same gray-out callback, set here before any move is made.
            Level.GrayOutCompletedGem = GrayOutCompletedGem;

            if (ActiveLevelItems.Count == 0)
                throw new Exception("Gem si pozabu");

            currentlyActiveItem = ActiveLevelItems[0];
            ActivateCurrentGem?.Invoke(0);
            // The predicate always returns true, so every item is visited, just as in
            // ChangePointer.
            ActiveLevelItems.TrueForAll(activeItem =>
            {
                if (activeItem != currentlyActiveItem)
                {
                    activeItem.Pointer.Enabled = false;
                }
                else
                {
                    activeItem.Pointer.Enabled = true;
                }
                return true;
            });
            
        }

        protected override void Update(TimeSpan gameTime)
        {
            if (!levelCompleted && IsLevelCompleted())
            {
                levelCompleted = true;
                LevelCompletedAction?.Invoke(this.movesCount);
                // Score saving runs after the host callback, on a background task.
                UpdateMovesState();
            }

            currentKeyboardState = WaveServices.Input.KeyboardState;
            // While S is held, every Trigger shows its connections on each frame.
            if (currentKeyboardState.S == WaveEngine.Common.Input.ButtonState.Pressed)
            {
                foreach(var item in Level.LevelItems)
                {
                    if(item is Trigger)
                    {
                        (item as Trigger).ShowConnections();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while the current gem is still animating. There are three outcomes: a gem
        /// held by slime loses its turn, a free gem steps one cell, or a gem facing a boulder tries
        /// to push it. A gem blocked by anything else keeps its turn, and the count does not
        /// change.
        /// </summary>
        public void ActionMove(MovingDirection direction)
        {
            var directionVector = GetDirectionVector(direction);
            if (currentlyActiveItem != null && !currentlyActiveItem.Entity.FindComponent<GemBehavior>().IsMoving)
            {
                // Slime under the gem that refuses movement still costs a move and passes the
                // turn.
                if(this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] is Slime && !(this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] as Slime).Behavior.CanItemMove())
                {
                    currentlyActiveItem.Entity.FindComponent<GemBehavior>().SlimeStuck(direction);
                    movesCount++;
                    MovedGemAction?.Invoke(movesCount);
                    currentlyActiveItem = GetNextActiveItem();
                    ChangePointer();
                }
                else
                {
                    // CanMove is false when a boulder is ahead, which sends such moves to the push
                    // branch below.
                    if (CanMove(direction, currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y))
                    {
                        // Move may refuse; in that case the grid, the count and the turn stay as
                        // they are.
                        if (currentlyActiveItem.Entity.FindComponent<GemBehavior>().Move(direction))
                        {
                            // The grid is updated from the old coordinates before they change. For
                            // example, a gem at (2,3) moving Right is cleared from [2,3] and
                            // placed at [3,3], and only then does its X become 3.
                            this.Level.ActionItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] = null;

                            this.Level.ActionItems[currentlyActiveItem.Item.X + (int)directionVector.X, currentlyActiveItem.Item.Y + (int)directionVector.Y] = currentlyActiveItem.Item;
                            var previousX = currentlyActiveItem.Item.X;
                            var previousY = currentlyActiveItem.Item.Y;

                            currentlyActiveItem.Item.X += (int)directionVector.X;
                            currentlyActiveItem.Item.Y += (int)directionVector.Y;

                            // Passing the old cell lets gemMoved notify a Crack or PressurePlate
                            // the gem just left.
                            gemMoved(previousX, previousY);

                            // Counted after gemMoved, so a gem that has just reached its end is no
                            // longer included.
                            MovedGemZoomAction?.Invoke(NumberOfActiveItems());
                            currentlyActiveItem = GetNextActiveItem();
                            ChangePointer();
                        }
                    }
                    else
                    {
                        // The bounds tests short-circuit, so ActionItems is indexed only inside
                        // the grid.
                        if (currentlyActiveItem.Item.X + directionVector.X >= 0 && currentlyActiveItem.Item.X + directionVector.X < Level.Width &&
                            currentlyActiveItem.Item.Y + directionVector.Y >= 0 && currentlyActiveItem.Item.Y + directionVector.Y < Level.Height &&
                            this.Level.ActionItems[currentlyActiveItem.Item.X + (int)directionVector.X, currentlyActiveItem.Item.Y + (int)directionVector.Y] is Boulder &&
                            currentlyActiveItem.Entity.FindComponent<GemBehavior>().PushBoulder(direction))
                        {
                            // PushBoulder has already accepted the push; what follows depends on
                            // the cell beyond the boulder.
                            if (CanMoveBoulder(direction))
                            {
                                if (this.Level.LevelItems[currentlyActiveItem.Item.X + (int)directionVector.X, currentlyActiveItem.Item.Y + (int)directionVector.Y] is Slime)
                                {
                                    
                                    // A boulder on slime that refuses movement gets SlimeStuck
                                    // instead; in that branch the move count and the turn stay
                                    // unchanged.
                                    if ((this.Level.LevelItems[currentlyActiveItem.Item.X + (int)directionVector.X, currentlyActiveItem.Item.Y + (int)directionVector.Y] as Slime).Behavior.CanItemMove())
                                    {
                                        BoulderMoved(direction);
                                    }
                                    else
                                    {
                                        (this.Level.ActionItems[currentlyActiveItem.Item.X + (int)directionVector.X, currentlyActiveItem.Item.Y + (int)directionVector.Y] as Boulder).Entity.FindComponent<BoulderBehavior>().SlimeStuck(direction);
                                    }
                                }
                                else
                                {
                                    BoulderMoved(direction);
                                }
                            }
                            else
                            {
                                // The boulder could not move, yet the attempt counts as a move and
                                // passes the turn.
                                movesCount++;
                                MovedGemAction?.Invoke(movesCount);
                                currentlyActiveItem = GetNextActiveItem();
                                ChangePointer();
                            }
                        }
                    }
                }                
            }
        }

        public void ActionUp()
        {
            ActionMove(MovingDirection.Up);
        }

        public void ActionDown()
        {
            ActionMove(MovingDirection.Down);
        }

        public void ActionLeft()
        {
            ActionMove(MovingDirection.Left);
        }

        public void ActionRight()
        {
            ActionMove(MovingDirection.Right);
        }

        /// <summary>
        /// Counts the move, hands the boulder one cell ahead of the gem to its
        /// BoulderBehavior.Pushed with the level and the gem list, then passes the turn; the gem
        /// itself stays where it is.
        /// </summary>
        public void BoulderMoved(MovingDirection dir)
        {
            var directionVector = GetDirectionVector(dir);
            movesCount++;
            MovedGemAction?.Invoke(movesCount);
            this.Level.ActionItems[currentlyActiveItem.Item.X + (int)directionVector.X, currentlyActiveItem.Item.Y + (int)directionVector.Y].Entity.FindComponent<BoulderBehavior>().Pushed(this.Level, ActiveLevelItems, dir);
            currentlyActiveItem = GetNextActiveItem();
            ChangePointer();
        }

        public void ActionPause()
        {

        }

        private void beforeGemMoved(MovingDirection direction)
        {
            int y = 0, x = 0;

            switch (direction)
            {
                case MovingDirection.Up:
                    y = -1;
                    break;
                case MovingDirection.Down:
                    y = 1;
                    break;
                case MovingDirection.Left:
                    x = -1;
                    break;
                case MovingDirection.Right:
                    x = 1;
                    break;
            }

            if (this.Level.ActionItems[currentlyActiveItem.Item.X + x, currentlyActiveItem.Item.Y + y] is Boulder)
            {
                this.Level.ActionItems[currentlyActiveItem.Item.X + x, currentlyActiveItem.Item.Y + y].Entity.FindComponent<BoulderBehavior>().Pushed(this.Level, ActiveLevelItems, direction);
            }
        }

        /// <summary>
        /// Called after the gem's grid entry and coordinates are updated, with the cell it left. A
        /// gem counts as completed when its Start item sits on its End item's cell. Only the gem
        /// that just moved can be marked inactive here, which takes it out of the turn order and
        /// grays it out in the host.
        /// </summary>
        public void gemMoved(int previousX, int previousY)
        {
            movesCount++;
            MovedGemAction?.Invoke(movesCount);
            Level.Gems.ForEach(gem =>
            {
                if (gem.End != null)
                {
                    if (gem.End.X == gem.Start.X && gem.End.Y == gem.Start.Y)
                    {
                        gem.End.Entity.FindComponent<Animation2D>().CurrentAnimation = "Completed";
                        if (currentlyActiveItem.Item == gem.Start)
                        {
                            currentlyActiveItem.IsActive = false;
                            GrayOutCompletedGem?.Invoke(ActiveLevelItems.IndexOf(currentlyActiveItem));
                        }
                    }
                    else
                    {
                        gem.End.Entity.FindComponent<Animation2D>().CurrentAnimation = "Active";
                    }
                }
            });
            // The floor item left behind is told first, then the ones now under the gem.
            if (this.Level.LevelItems[previousX, previousY] is Crack)
            {
                (this.Level.LevelItems[previousX, previousY] as Crack).Behavior.MovedFrom();
            }

            if (this.Level.LevelItems[previousX, previousY] is PressurePlate)
            {
                (this.Level.LevelItems[previousX, previousY] as PressurePlate).Behavior.GemFrom(this.Level);
            }

            if (this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] is PressurePlate)
            {
                (this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] as PressurePlate).Behavior.GemOn(this.Level);
            }

            if (this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] is Teleport)
            {
                (this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] as Teleport).Behavior.GemOn(this.Level, currentlyActiveItem);
            }

            if (this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] is Switch)
            {
                (this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] as Switch).Entity.FindComponent<SwitchBehavior>().GemOn(this.Level);
            }

            if (this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] is EndGemSwapper)
            {
                (this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] as EndGemSwapper).Entity.FindComponent<EndGemSwapperBehavior>().GemOn(this.Level, ActiveLevelItems);
            }

            // Both the slime and the gem are notified; the slime's CanItemMove later decides, at
            // the start of ActionMove, whether the gem may leave.
            if (this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] is Slime)
            {
                (this.Level.LevelItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] as Slime).Entity.FindComponent<SlimeBehavior>().ItemOn();
                currentlyActiveItem.Entity.FindComponent<GemBehavior>().OnSlime();
            }
            
            
            
        }
        
        /// <summary>
        /// Shows the pointer only on the gem whose turn it is.
        /// </summary>
        private void ChangePointer()
        {
            ActiveLevelItems.ForEach(activeItem =>
            {
                if (activeItem != currentlyActiveItem)
                {
                    activeItem.Pointer.Enabled=false;
                }
                else
                {
                    activeItem.Pointer.Enabled = true;
                }
            });
        }

        

        /// <summary>
        /// Checks the neighbouring cell in the given direction from (x, y). It returns false at the
        /// grid edge; otherwise CanMoveOverItem decides from both layers at that cell. For example,
        /// Up from (3,0) fails on y &gt; 0 without reading the grid.
        /// </summary>
        private bool CanMove(MovingDirection direction, int x, int y)
        {
            switch(direction)
            {
                case MovingDirection.Up:
                    if (y > 0 && CanMoveOverItem(this.Level.LevelItems[x, y - 1], this.Level.ActionItems[x, y - 1], direction))
                    {
                        return true;
                    }
                    break;
                case MovingDirection.Down:
                    if (y < this.Level.Height - 1 && CanMoveOverItem(this.Level.LevelItems[x, y + 1], this.Level.ActionItems[x, y + 1], direction))
                    {
                        return true;
                    }
                    break;
                case MovingDirection.Left:
                    if (x > 0 && CanMoveOverItem(this.Level.LevelItems[x - 1, y], this.Level.ActionItems[x - 1, y], direction))
                    {
                        return true;
                    }
                    break;
                case MovingDirection.Right:
                    if (x < this.Level.Width - 1 && CanMoveOverItem(this.Level.LevelItems[x + 1, y], this.Level.ActionItems[x + 1, y], direction))
                    {
                        return true;
                    }
                    break;
            }
            
            return false;
        }

        /// <summary>
        /// The boulder sits one cell ahead of the gem, and it can move if the cell beyond it passes
        /// CanMove. For a gem at (2,2) pushing Right, the boulder is at (3,2) and (4,2) is tested.
        /// </summary>
        private bool CanMoveBoulder(MovingDirection direction)
        {
            var directionVector = GetDirectionVector(direction);
            var oldX = currentlyActiveItem.Item.X + (int)directionVector.X;
            var oldY = currentlyActiveItem.Item.Y + (int)directionVector.Y;
            return (this.Level.ActionItems[oldX, oldY] is Boulder) && CanMove(direction, oldX, oldY);
            
        }

        /// <summary>
        /// Returns true only when the floor is empty or of a listed passable kind (including a
        /// Crack with Steps above 0 or an active DisappearingWall) and the movable layer holds
        /// neither a Boulder nor a GemStart. A boulder lets the first test pass but is rejected
        /// right after.
        /// </summary>
        private bool CanMoveOverItem(LevelItem levelItem, LevelItem actionItem, MovingDirection direction)
        {
            if (levelItem == null ||
                levelItem is GemEnd ||
                levelItem is Teleport ||
                levelItem is PressurePlate ||
                levelItem is Switch ||
                levelItem is EndGemSwapper||
                levelItem is Slime ||
                actionItem is Boulder ||
                (levelItem is Crack && (levelItem as Crack).Steps > 0) ||
                (levelItem is DisappearingWall && (levelItem as DisappearingWall).Active))
            {
                if(actionItem is Boulder || levelItem is Wall)
                {
                   
                    return false;
                }
                else if (actionItem is GemStart)
                {
                    return false;
                }
                return true;
            }

            return false;

        }

        /// <summary>
        /// A gem with no End needs nothing, so with an empty Gems list the level counts as
        /// completed at once.
        /// </summary>
        private bool IsLevelCompleted()
        {
            return this.Level.Gems.TrueForAll(gem => gem.End == null || (gem.End.X == gem.Start.X && gem.End.Y == gem.Start.Y));
        }

        private int NumberOfActiveItems()
        {
            return ActiveLevelItems.FindAll(item => item.IsActive).Count;
        }

        /// <summary>
        /// Searches forward from the current gem's index for the next active gem, wrapping to the
        /// first active one, which may be the current gem itself. With gems [A, B, C], current B
        /// and C inactive, A is chosen. If no gem is active it returns null and reports index -1.
        /// It must run before currentlyActiveItem is reassigned, since the search starts from it.
        /// </summary>
        private ActiveItem GetNextActiveItem(int currentIndex = 0)
        {
            var nextIndex = ActiveLevelItems.Find(item => item.IsActive && ActiveLevelItems.IndexOf(item) > ActiveLevelItems.IndexOf(currentlyActiveItem));

            if (nextIndex == null)
            {
                nextIndex = ActiveLevelItems.Find(item => item.IsActive);
            }

            ActivateCurrentGem?.Invoke(ActiveLevelItems.IndexOf(nextIndex));
            return nextIndex;
        }

        /// <summary>
        /// Records the move count as this level's score and saves the scores off the game loop; the
        /// continuation then refreshes this level's gems on the level selection scene.
        /// </summary>
        private void UpdateMovesState()
        {
            WaveBackgroundTask.Run(() =>
            {
                ((Game)Game.Current).GameState.LevelsScores.AddLevelScore(LevelsInfo.packs[LevelPackIndex].levels[LevelId].id,LevelPackIndex, this.movesCount);
                ((Game)Game.Current).GameState.SaveLevelsScores();
            }).ContinueWith(t => {
                (((Game)Game.Current).scenes["LevelSelectionScene"] as LevelSelectionScene).UpdateGemsOnLevelSelection(LevelId, LevelPackIndex);
                });
        }

        /// <summary>
        /// Grid y grows downward, so Up is (0, -1); a value outside the enum gives Vector2.Zero, a
        /// step of nothing.
        /// </summary>
        public static Vector2 GetDirectionVector(MovingDirection direction)
        {
            switch (direction)
            {
                case MovingDirection.Up:
                    return new Vector2(0, -(1));
                case MovingDirection.Down:
                    return new Vector2(0, +1);
                case MovingDirection.Left:
                    return new Vector2(-1, 0);
                case MovingDirection.Right:
                    return new Vector2(+1, 0);
                default:
                    return Vector2.Zero;
            }
        }
    }
}
