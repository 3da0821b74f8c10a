/*
 * Trigger is a base level item. It stores a grid position, the ids of the items it drives, the
 * LevelItems list, an active flag and its scene entity. Subclasses such as Switch override
 * CreateEntities to build that entity. TriggerShowConnectionsButton sends a completed touch on
 * that entity to its Connections component.
 */
using System;
using System.Collections.Generic;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Graphics;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Components.Gestures;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Graphics.Effects;
using WaveEngine.Framework.Managers;
using WaveEngine.Framework.Physics2D;
using WaveEngine.Framework.Services;
using Last_Move.Helpers;
using WaveEngine.Framework.Sound;
using WaveEngine.Framework.UI;
using WaveEngine.Common.Math;

namespace Last_Move.LevelItems
{
    public class Trigger : LevelItem
    {
        private Entity entity;
        private List<LevelItem> levelItems;
        /// <summary>
        /// Ids of the level items this trigger drives; the LevelItems list below is what Switch's
        /// behavior walks when it fires.
        /// </summary>
        private List<int> ids; //Id-s of the levelItems that this trigger triggeres.
        private int x;
        private int y;
        private bool active;

        public int X
        {
            get { return x; }
            set { x = value; }
        }
        public int Y
        {
            get { return y; }
            set { y = value; }
        }
        public List<int> Ids
        {
            get { return ids; }
            set { ids = value; }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public List<LevelItem> LevelItems { get => levelItems; set => levelItems = value; }
        public Entity Entity { get => entity; set => entity = value; }

        public Trigger(int x, int y, List<int> ids, bool active)
        {
            this.x = x;
            this.y = y;
            this.ids = ids;
            this.active = active;
        }
        /// <summary>
        /// The base version builds nothing and returns null, and Entity stays unset unless a
        /// subclass assigns it.
        /// </summary>
        public virtual List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null)
        {
            return null;
        }

        /// <summary>
        /// Entity must be set and must carry a Connections component, as Switch.CreateEntities
        /// arranges.
        /// </summary>
        public virtual void ShowConnections()
        {
            Entity.FindComponent<Connections>().Show();
        }
    }

    public class TriggerShowConnectionsButton : Component
    {
        [RequiredComponent]
        private Connections connections;

        [RequiredComponent]
        private Input.InterfaceInput interfaceInput;

        public Action Action { get; set; }

        protected override void Initialize()
        {
            base.Initialize();

            // Plain assignment replaces any callbacks already set on this InterfaceInput, so only
            // one component can listen to it this way.
            this.interfaceInput.Pressed = this.Pressed;
            this.interfaceInput.Released = this.Released;
        }

        private void Pressed()
        {
            
        }

        private void Released(bool inside)
        {
            // Connections are shown only when the touch is lifted inside the entity's bounds, and
            // presses do nothing.
            if (inside)
            {
                this.connections.Show();
            }
        }
    }
}
