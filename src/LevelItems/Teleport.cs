/*
 * Teleports come in pairs and move a gem or boulder from one grid cell to the cell of the pair.
 * Teleport holds the grid position, Id, pair and active flag, and builds the visuals: a root
 * entity with four door panels, lights, a border and an active background as children, plus a
 * separate particle entity. TeleportBehavior tints the pieces by Id, pulses the border every
 * frame, emits particles only while active, and opens or closes the doors of both ends together.
 * TeleportDoorBehavior slides one door by following a PropertyAnimation value.
 */
namespace Last_Move.LevelItems
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using WaveEngine.Common.Attributes;
    using WaveEngine.Common.Graphics;
    using WaveEngine.Common.Math;
    using WaveEngine.Components.Animation;
    using WaveEngine.Components.Graphics2D;
    using WaveEngine.Components.Gestures;
    using WaveEngine.Components.Graphics3D;
    using WaveEngine.Components.Particles;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Animation;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Graphics.Effects;
    using WaveEngine.Framework.Managers;
    using WaveEngine.Framework.Physics2D;
    using WaveEngine.Framework.Services;
    using WaveEngine.Materials;

    public class Teleport : LevelItem
    {
        private int x;
        private int y;
        private int id;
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

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        public int TeleportsCount { get; set; }

        public Entity Entity { get; set; }

        private Teleport pair;

        public Teleport Pair
        {
            get { return pair; }
            set { pair = value; }
        }

        /// <summary>
        /// A level item on which teleport is standing.
        /// </summary>
        public LevelItem LevelItem { get => levelItem; set => levelItem = value; }

        public TeleportBehavior Behavior
        {
            get => this.Entity.FindComponent<TeleportBehavior>();
        }
        /// <summary>
        /// Teleports start active, so particles emit from the first frame, and the doors may be
        /// snapped open on the first Update.
        /// </summary>
        private bool isActive = true;
        private LevelItem levelItem;
        public Entity particles;

        public Teleport(int x, int y, int id)
        {
            this.x = x;
            this.y = y;
            this.id = id;
        }

        public List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null)
        {
            var entities = new List<Entity>();
            float scale = 1f;
            float drawOrder = -2f;
            // The particle entity is created first so it can be handed to TeleportBehavior. It is
            // returned as a separate top-level entity rather than as a child, so it is placed at x
            // and y on its own.
            var particle = CreateParticles("particles", x, y);
            var entity = new Entity()
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0.5f, 0.5f),
                    X = x,
                    Y = y,
                    DrawOrder = drawOrder - 0.21f,
                    LocalScale = new Vector2(scale),
                })
                .AddComponent(new Sprite("Content/Assets/Level/Teleport/teleportMain.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new ParticleSystem2D())
                .AddComponent(new TeleportBehavior()
                {
                    Teleport = this,
                    particles = particle
                })
                ;
            //Top
            var topDoor = new Entity("TopDoor")
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0.5f, 1f),
                    LocalY = 16,
                    DrawOrder = -0.08f,
                })
                .AddComponent(new Sprite("Content/Assets/Level/Teleport/teleportTop.png"))
                .AddComponent(new Last_Move.Components.TeleportRender())
                .AddComponent(new TeleportDoorBehavior()
                {
                    part = 0
                });
            // The top door sits at LocalY 16 with its origin on its bottom edge.
            // TeleportDoorBehavior treats that 16 as the top door's closed place. Each door's part
            // number (0 top, 1 right, 2 bottom, 3 left) chooses its branch in every
            // TeleportDoorBehavior switch.
            entity.AddChild(topDoor);

            //Right
            var rightDoor = new Entity("RightDoor")
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0, 0.494494f),
                    DrawOrder = -0.1f,
                })
                .AddComponent(new Sprite("Content/Assets/Level/Teleport/teleportRight.png"))
                .AddComponent(new Last_Move.Components.TeleportRender())
                .AddComponent(new TeleportDoorBehavior()
                {
                    part = 1
                });
            // The right door's origin is on its left edge, so LocalX 0 is closed and a positive
            // LocalX moves it out.
            entity.AddChild(rightDoor);

            //Bottom
            var botomDoor = new Entity("BottomDoor")
               .AddComponent(new Transform2D()
               {
                   Origin = new Vector2(0.5f, 0),
                   DrawOrder = -0.12f,
               })
               .AddComponent(new Sprite("Content/Assets/Level/Teleport/teleportBottom.png"))
               .AddComponent(new Last_Move.Components.TeleportRender())
               .AddComponent(new TeleportDoorBehavior()
               {
                   part = 2
               })
               ;
            // The bottom door's origin is on its top edge, so LocalY 0 is closed and a positive
            // LocalY moves it out.
            entity.AddChild(botomDoor);

            //Left
            var leftDoor = new Entity("LeftDoor")
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(1, 0.494494f),
                    DrawOrder = -0.1f,
                })
                .AddComponent(new Sprite("Content/Assets/Level/Teleport/teleportLeft.png"))
                .AddComponent(new Last_Move.Components.TeleportRender())
                .AddComponent(new TeleportDoorBehavior()
                {
                    part = 3
                });
            // The left door's origin is on its right edge, so LocalX 0 is closed and it opens
            // toward negative LocalX.
            entity.AddChild(leftDoor);

            var panel = new Entity("Lights")
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0.5f, 0.5f),
                    DrawOrder = -0.01f,
                })
                .AddComponent(new Sprite("Content/Assets/Level/Teleport/lights.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));
            // TeleportBehavior.Initialize looks up the names "TopDoor", "RightDoor", "BottomDoor",
            // "LeftDoor", "Lights" and "borderColor" with FindChild, so renaming any of these
            // breaks that lookup.
            entity.AddChild(panel);

            var borderColor = new Entity("borderColor")
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0.5f, 0.5f),
                    DrawOrder = -0.14f,
                })
                .AddComponent(new Sprite("Content/Assets/Level/Teleport/border.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));
            entity.AddChild(borderColor);
            // AddChild returns the root entity, so the list receives the root and not the
            // background child. The lines below depend on this when they find TeleportBehavior on
            // it.
            entities.Add(entity.AddChild(new Entity("activeBackgroundTemplate")
                        .AddComponent(new Transform2D()
                        {
                            Origin = new Vector2(0.5f, 0.5f),
                            DrawOrder = -0.01f,
                        })
                        .AddComponent(new Sprite("Content/Assets/Level/Teleport/activeBackground.png"))
                        .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))));
            // The list holds one element here, so Entity is the root. mainTeleport must be set
            // before TeleportBehavior.Initialize runs, because Initialize reaches the doors,
            // lights and border through it.
            Entity = entities[entities.Count - 1];
            Entity.FindComponent<TeleportBehavior>().mainTeleport = Entity;
            // The returned list is the root entity followed by the particle entity.
            entities.Add(particle);
            return entities;
        }

        /// <summary>
        /// It creates particles entity
        /// </summary>
        /// <param name="name">entity name</param>
        /// <param name="x">Position x</param>
        /// <param name="y">Position y</param>
        /// <returns>The particles entitie</returns>
        public Entity CreateParticles(string name, float x, float y)
        {
            int screenWidth = WaveServices.Platform.ScreenWidth;
            int screenHeight = WaveServices.Platform.ScreenHeight;

            // Sizes are scaled against a 1080x1920 layout, using the smaller ratio so the
            // particles fit both ways. Example: 1440x1920 gives 1.333 and 1.0, so scaleSize is
            // 1.0. 720x1280 gives 0.667 for both, so sizes run from about 0.67 to 2 and the
            // emitter is about 23.3 units square.
            float scaleWidth = screenWidth / 1080f;
            float scaleHeight = screenHeight / 1920f;
            float scaleSize = Math.Min(scaleWidth, scaleHeight);

            // Emit starts false, and TeleportBehavior.Update sets it each frame from the active
            // flag. The white material set here is replaced in TeleportBehavior.Initialize by one
            // tinted with getColor(Id).
            var entity = new Entity()
              .AddComponent(new Transform2D()
              {
                  LocalX = x,
                  LocalY = y,
                  DrawOrder = -3
              })
              .AddComponent(new MaterialsMap(new StandardMaterial()
              {
                  Diffuse1Path = "Content/Assets/UI/Particle.png",
                  DiffuseColor = Color.White,
                  LightingEnabled = false,
                  LayerId = DefaultLayers.Alpha,
              }))
              .AddComponent(new ParticleSystem2D()
              {
                  Emit = false,
                  NumParticles = 60,
                  EmitRate = 5,
                  MinLife = 1,
                  MaxLife = 4,
                  MinSize = (1f) * scaleSize,
                  MaxSize = (3f) * scaleSize,
                  EndDeltaScale = 0f,
                  EmitterSize = new Vector3(35f * scaleSize, 35f * scaleSize, 0),
                  EmitterShape = ParticleSystem2D.Shape.Rectangle,
              })
              .AddComponent(new ParticleSystemRenderer2D())
              ;
            return entity;
        }
    }

    /// <summary>
    /// Lives on the root teleport entity. CreateEntities sets Teleport, particles and mainTeleport
    /// before Initialize, and Initialize uses all three.
    /// </summary>
    public class TeleportBehavior : Behavior
    {
        public Entity mainTeleport;
        public TeleportDoorBehavior topDoor;
        public TeleportDoorBehavior rightDoor;
        public TeleportDoorBehavior bottomDoor;
        public TeleportDoorBehavior leftDoor;
        private Teleport teleport;

        public Teleport Teleport
        {
            get { return teleport; }
            set { teleport = value; }
        }
        private Last_Move.Components.PropertyAnimation animation;
        public Entity particles;

        /// <summary>
        /// The per-frame change in border opacity. Update resets it to +0.005 or -0.005 whenever
        /// the opacity reaches 0.5 or 1.
        /// </summary>
        private float opacity_tick = 0.008f;
        private Entity lights;
        private Entity border;
        private int animationTime = 500;
        /// <summary>
        /// Limits the door snap in Update to the first frame.
        /// </summary>
        private bool repeat = true;

        protected override void Initialize()
        {
            base.Initialize();

            // Gives the particles, lights and border the same color, chosen from the teleport's
            // Id.
            MaterialsMap materialsMap = particles.FindComponent<MaterialsMap>();
            materialsMap.DefaultMaterial = new StandardMaterial()
            {
                Diffuse1Path = "Content/Assets/UI/Particle.png",
                DiffuseColor = getColor(this.Teleport.Id),
                LightingEnabled = false,
                LayerId = DefaultLayers.Alpha
            };

            // Door references are cached here. The pair's Update treats a non-null topDoor as the
            // sign that this Initialize has run.
            this.topDoor = mainTeleport.FindChild("TopDoor").FindComponent<TeleportDoorBehavior>();
            this.rightDoor = mainTeleport.FindChild("RightDoor").FindComponent<TeleportDoorBehavior>();
            this.bottomDoor = mainTeleport.FindChild("BottomDoor").FindComponent<TeleportDoorBehavior>();
            this.leftDoor = mainTeleport.FindChild("LeftDoor").FindComponent<TeleportDoorBehavior>();
            this.lights = mainTeleport.FindChild("Lights");
            this.border = mainTeleport.FindChild("borderColor");

            lights.FindComponent<Sprite>().TintColor = getColor(this.Teleport.Id);
            border.FindComponent<Sprite>().TintColor = getColor(this.Teleport.Id);

            
        }

        protected override void Update(TimeSpan gameTime)
        {
            //changing the opacity of border.png
            if (!teleport.IsActive)
            {
                // An inactive teleport stops emitting particles but keeps the same border pulse as
                // an active one.
                particles.FindComponent<ParticleSystem2D>().Emit = false;
                // The opacity moves between 0.5 and 1. At 1 the step becomes -0.005, and at 0.5 it
                // becomes +0.005.
                if(border.FindComponent<Transform2D>().Opacity == 0.5f)
                {
                    this.opacity_tick = 0.005f;
                }
                else if(border.FindComponent<Transform2D>().Opacity == 1)
                {
                    this.opacity_tick = -0.005f;
                }

                // Rounding each new value to three decimals keeps the opacity on the 0.005 grid,
                // so the exact == checks hit the ends. Example: starting from 1, it reaches 0.5
                // after 100 frames and then climbs back.
                border.FindComponent<Transform2D>().Opacity = (float)Math.Round(border.FindComponent<Transform2D>().Opacity + this.opacity_tick, 3);
            }
            else
            {
                if (border.FindComponent<Transform2D>().Opacity == 0.5f)
                {
                    this.opacity_tick = 0.005f;
                }
                else if (border.FindComponent<Transform2D>().Opacity == 1)
                {
                    this.opacity_tick = -0.005f;
                }

                border.FindComponent<Transform2D>().Opacity = (float)Math.Round(border.FindComponent<Transform2D>().Opacity + this.opacity_tick, 3);
                // While active, emission is switched on every frame.
                particles.FindComponent<ParticleSystem2D>().Emit = true;
            }

            if(repeat)
            {
                // Runs on the first Update only. If this teleport is active and the pair's
                // behavior has already cached its doors, all four doors jump to their open places.
                // repeat is cleared either way, so a teleport whose pair has not yet initialized
                // is never snapped. Pair and Pair.Entity must be set by then.
                if (this.teleport.IsActive && this.teleport.Pair.Entity.FindComponent<TeleportBehavior>().topDoor != null)
                {
                    repeat = false;

                    this.topDoor.setEndPositions();
                    this.leftDoor.setEndPositions();
                    this.rightDoor.setEndPositions();
                    this.bottomDoor.setEndPositions();
                }
                repeat = false;
            }
            

        }

        /// <summary>
        /// Passes the fixed 500 ms animationTime to all four doors.
        /// </summary>
        public void openOrCloseDoors(bool openDoors)
        {
            this.topDoor.openOrCloseDoors(this.animationTime, openDoors);
            this.rightDoor.openOrCloseDoors(this.animationTime, openDoors);
            this.bottomDoor.openOrCloseDoors(this.animationTime, openDoors);
            this.leftDoor.openOrCloseDoors(this.animationTime, openDoors);
        }

        /// <summary>
        /// Activates a teleport
        /// </summary>
        public void Activate()
        {
            // Does nothing when already active. Otherwise it opens the doors on both ends and
            // marks both active, so activating either end activates the pair.
            if (!this.teleport.IsActive)
            {
                this.openOrCloseDoors(true);
                this.teleport.Pair.Entity.FindComponent<TeleportBehavior>().openOrCloseDoors(true);

                this.teleport.IsActive = true;
                this.teleport.Pair.IsActive = true;
            }
        }

        /// <summary>
        /// Deactivates a teleport
        /// </summary>
        public void Deactivate()
        {
            // Unlike Activate, this runs even when already inactive. It restarts a closing
            // animation from the doors' current places on both ends.
            this.openOrCloseDoors(false);
            this.teleport.Pair.Entity.FindComponent<TeleportBehavior>().openOrCloseDoors(false);

            this.teleport.IsActive = false;
            this.teleport.Pair.IsActive = false;
        }

        /// <summary>
        /// Sets an active item on the pair teleport and moves it there
        /// </summary>
        /// <param name="level">Level class</param>
        public void GemOn(Level level, ActiveItem currentlyActiveItem)
        {
            // The move happens only when this teleport is active and the pair's cell in
            // ActionItems, indexed [X, Y], is empty; otherwise the item stays put. The offset is
            // this position minus the pair's, times 150. Example: a teleport at (2, 3) with its
            // pair at (5, 3) gives x -450 and y 0.
            if (teleport.IsActive && level.ActionItems[teleport.Pair.X, teleport.Pair.Y] == null) 
            {
                int x = (teleport.X - teleport.Pair.X) * 150;
                int y = (teleport.Y - teleport.Pair.Y) * 150;
                
                // The old cell is cleared, the pair's cell is filled, and the item's own X and Y
                // are updated before MoveTeleport is called. This keeps the grid and the item's
                // coordinates in agreement.
                level.ActionItems[currentlyActiveItem.Item.X, currentlyActiveItem.Item.Y] = null;
                level.ActionItems[teleport.Pair.X, teleport.Pair.Y] = currentlyActiveItem.Item;
                currentlyActiveItem.Item.X = teleport.Pair.X;
                currentlyActiveItem.Item.Y = teleport.Pair.Y;
                currentlyActiveItem.Entity.FindComponent<GemBehavior>().MoveTeleport(x, y);
            }
        }

        /// <summary>
        /// Sets a boulder on the pair teleport and moves it there
        /// </summary>
        /// <param name="level">Level class</param>
        /// <param name="boulder">Boulder class</param>
        public void BoulderOn(Level level, Boulder boulder)
        {
            // Uses the same conditions and offset as GemOn, applied to a boulder and its
            // BoulderBehavior.
            if (teleport.IsActive && level.ActionItems[teleport.Pair.X, teleport.Pair.Y] == null) 
            {
                int x = (teleport.X - teleport.Pair.X) * 150;
                int y = (teleport.Y - teleport.Pair.Y) * 150;

                level.ActionItems[boulder.X, boulder.Y] = null;
                level.ActionItems[teleport.Pair.X, teleport.Pair.Y] = boulder;
                boulder.X = teleport.Pair.X;
                boulder.Y = teleport.Pair.Y;
                boulder.Entity.FindComponent<BoulderBehavior>().MoveTeleport(x, y);
            }
        }

        /// <summary>
        /// Gets the color
        /// </summary>
        /// <param name="i">Teleport Id</param>
        /// <returns></returns>
        public Color getColor(int i)
        {
            Color color = new Color();
            // Ids 0 to 8 each get their own fixed color. Any other Id keeps the value of new
            // Color().
            switch (i)
            {
                case 0:
                    color = new Color("#b95a42ff");
                    break;
                case 1:
                    color = new Color("#be8b3dff");
                    break;
                case 2:
                    color = new Color("#c0bf3cff");
                    break;
                case 3:
                    color = new Color("#8bc13aff");
                    break;
                case 4:
                    color = new Color("#3ac056ff");
                    break;
                case 5:
                    color = new Color("#43b7b6ff");
                    break;
                case 6:
                    color = new Color("#398cc3ff");
                    break;
                case 7:
                    color = new Color("#ae4dafff");
                    break;
                case 8:
                    color = new Color("#d3284bff");
                    break;
            }
            return color;
        }
    }

    /// <summary>
    /// Moves one door panel. offSet is how far the door stands out from its closed place, with 0
    /// meaning closed.
    /// </summary>
    public class TeleportDoorBehavior : Behavior
    {
        [RequiredComponent]
        public Transform2D transform2d;

        private Last_Move.Components.PropertyAnimation animation;

        public int offSet;
        public short part;

        protected override void Initialize()
        {
            base.Initialize();

            this.offSet = 0;
        }

        /// <summary>
        /// Sets doors end position
        /// </summary>
        public void setEndPositions()
        {
            // Puts the door fully open at once without animating. The top door moves up by its
            // height from its current LocalY, which gives 16 - height from the closed place. The
            // right and bottom doors are set to their width or height, and the left door moves
            // left by its width. animation stays null, so Update does not pull the door back.
            switch (part)
            {
                //top
                case 0:
                    this.offSet = (int)transform2d.Rectangle.Height;
                    transform2d.LocalY -= this.offSet;
                    break;
                //right
                case 1:
                    this.offSet = (int)transform2d.Rectangle.Width;
                    transform2d.LocalX = this.offSet;
                    break;
                //bottom
                case 2:
                    this.offSet = (int)transform2d.Rectangle.Height;
                    transform2d.LocalY = this.offSet;
                    break;
                //left
                case 3:
                    this.offSet = (int)transform2d.Rectangle.Width;
                    transform2d.LocalX -= this.offSet;
                    break;
            }
        }

        protected override void Update(TimeSpan gameTime)
        {
            if (this.animation != null)
            {
                // Each frame maps the animation's Value to a place: top LocalY = 16 - offset,
                // right LocalX = offset, bottom LocalY = offset, left LocalX = -offset. Example: a
                // top door 40 high at offset 40 sits at LocalY -24.
                this.offSet = (int)animation.Value;
                switch (part)
                {
                    //top
                    case 0:
                        transform2d.LocalY = 16 + this.offSet * -1;
                        break;
                    //right
                    case 1:
                        transform2d.LocalX = this.offSet;
                        break;
                    //bottom
                    case 2:
                        transform2d.LocalY = this.offSet;
                        break;
                    //left
                    case 3:
                        transform2d.LocalX = this.offSet * -1;
                        break;
                }
            }
        }

        /// <summary>
        /// Closes or openes Doors
        /// </summary>
        /// <param name="openDoors">If we are opening or closing doors</param>
        public void openOrCloseDoors(int time, bool openDoors, float from = 0f, float to = 0f)
        {
            // from reverses Update's mapping on the current place, so the animation starts where
            // the door is now instead of jumping. Opening runs to the door's full height or width,
            // and closing runs to 0. The from and to arguments are overwritten for parts 0 to 3.
            // Example: a closed top door 40 high at LocalY 16 gives from 0 and to 40.
            if (openDoors)
            {
                switch (part)
                {
                    //top
                    case 0:
                        to = transform2d.Rectangle.Height;
                        from = (transform2d.LocalY - 16) * -1;
                        break;
                    //right
                    case 1:
                        to = transform2d.Rectangle.Width;
                        from = transform2d.LocalX;
                        break;
                    //bottom
                    case 2:
                        to = transform2d.Rectangle.Height;
                        from = transform2d.LocalY;
                        break;
                    //left
                    case 3:
                        to = transform2d.Rectangle.Width;
                        from = transform2d.LocalX * -1;
                        break;
                }
                // The new animation replaces any earlier one, and Update follows only this latest
                // one.
                this.animation = new Components.PropertyAnimation(Owner, from, to, TimeSpan.FromMilliseconds(time));
            }
            else
            {
                switch (part)
                {
                    //top
                    case 0:
                        to = 0;
                        from = (transform2d.LocalY - 16) * -1;
                        break;
                    //right
                    case 1:
                        to = 0;
                        from = transform2d.LocalX;
                        break;
                    //bottom
                    case 2:
                        to = 0;
                        from = transform2d.LocalY;
                        break;
                    //left
                    case 3:
                        to = 0;
                        from = transform2d.LocalX * -1;
                        break;
                }
                this.animation = new Components.PropertyAnimation(Owner, from, to, TimeSpan.FromMilliseconds(time));
            }

            this.animation.Completed += (o, e) =>
            {
                return;
            };
            this.animation.BeginAnimation();
        }

        public void closeDoors(float to, int time, float from = 0)
        {
            // Always starts from the door's full height or width, whatever its current place, and
            // runs toward the given to over time milliseconds. The from argument is overwritten
            // for parts 0 to 3.
            switch (part)
            {
                //top
                case 0:
                    from = transform2d.Rectangle.Height;
                    break;
                //right
                case 1:
                    from = transform2d.Rectangle.Width;
                    break;
                //bottom
                case 2:
                    from = transform2d.Rectangle.Height;
                    break;
                //left
                case 3:
                    from = transform2d.Rectangle.Width;
                    break;
            }
            this.animation = new Components.PropertyAnimation(Owner, from, to, TimeSpan.FromMilliseconds(time));

            this.animation.Completed += (o, e) =>
            {
                return;
            };
            this.animation.BeginAnimation();
        }
    }
}
