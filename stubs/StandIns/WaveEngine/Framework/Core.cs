// Stand-in for WaveEngine 2.x: WaveEngine.Framework core (components, behaviors, entities, scenes,
// screen contexts and the game with its frame loop). Only what the game calls, doing the small real
// work shared/design.md describes.
namespace WaveEngine.Framework
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using WaveEngine.Common;
    using WaveEngine.Components.GameActions;
    using WaveEngine.Components.Gestures;
    using WaveEngine.Framework.Animation;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Managers;
    using WaveEngine.Framework.Services;

    /// <summary>
    /// Marks a field that the engine fills, when the entity joins a scene, with the component of that
    /// type on the same entity (any subtype when isExactType is false).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class RequiredComponentAttribute : Attribute
    {
        public RequiredComponentAttribute(bool isExactType = true)
        {
            this.IsExactType = isExactType;
        }

        public bool IsExactType { get; }
    }

    public abstract class Component
    {
        private static readonly Dictionary<Type, List<(FieldInfo Field, bool IsExactType)>> RequiredFields = new Dictionary<Type, List<(FieldInfo, bool)>>();

        protected Component()
        {
            this.DefaultValues();
        }

        public Entity Owner { get; internal set; }

        public AssetsContainer Assets => AssetsContainer.Instance;

        public RenderManager RenderManager => RenderManager.Instance;

        internal bool IsInitialized { get; private set; }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void DefaultValues()
        {
        }

        protected virtual void Initialize()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Fills the [RequiredComponent] fields from the owner, then runs Initialize, once.
        /// </summary>
        internal void Join()
        {
            if (this.IsInitialized)
            {
                return;
            }

            foreach (var (field, isExactType) in RequiredFieldsOf(this.GetType()))
            {
                var found = this.Owner.Components.FirstOrDefault(c => isExactType ? c.GetType() == field.FieldType : field.FieldType.IsInstanceOfType(c));
                if (found == null)
                {
                    throw new InvalidOperationException(this.GetType().Name + " requires a " + field.FieldType.Name + " on its entity '" + this.Owner.Name + "'");
                }

                field.SetValue(this, found);
            }

            this.IsInitialized = true;
            this.Initialize();
        }

        private static List<(FieldInfo, bool)> RequiredFieldsOf(Type type)
        {
            lock (RequiredFields)
            {
                if (!RequiredFields.TryGetValue(type, out var fields))
                {
                    fields = new List<(FieldInfo, bool)>();
                    for (var t = type; t != null && t != typeof(Component); t = t.BaseType)
                    {
                        foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            var attribute = field.GetCustomAttribute<RequiredComponentAttribute>();
                            if (attribute != null)
                            {
                                fields.Add((field, attribute.IsExactType));
                            }
                        }
                    }

                    RequiredFields[type] = fields;
                }

                return fields;
            }
        }
    }

    /// <summary>
    /// A component updated every frame while its entity is effectively active in the current scene.
    /// </summary>
    public abstract class Behavior : Component
    {
        internal void RunUpdate(TimeSpan gameTime)
        {
            this.Update(gameTime);
        }

        protected abstract void Update(TimeSpan gameTime);
    }

    public sealed class Entity
    {
        private static int unnamed;

        private readonly List<Component> components = new List<Component>();

        private readonly List<Entity> children = new List<Entity>();

        public Entity()
            : this(null)
        {
        }

        public Entity(string name)
        {
            this.Name = name ?? "entity" + System.Threading.Interlocked.Increment(ref unnamed);
        }

        public string Name { get; }

        /// <summary>
        /// Updated and touchable.
        /// </summary>
        public bool IsActive { get; set; } = true;

        /// <summary>
        /// Drawn.
        /// </summary>
        public bool IsVisible { get; set; } = true;

        /// <summary>
        /// Sets both IsActive and IsVisible, and reads both.
        /// </summary>
        public bool Enabled
        {
            get => this.IsActive && this.IsVisible;
            set => this.IsActive = this.IsVisible = value;
        }

        public bool IsSerializable { get; set; } = true;

        public Entity Parent { get; private set; }

        public IEnumerable<Entity> ChildEntities
        {
            get
            {
                lock (this.children)
                {
                    return this.children.ToArray();
                }
            }
        }

        internal Scene Scene { get; private set; }

        internal Component[] Components
        {
            get
            {
                lock (this.components)
                {
                    return this.components.ToArray();
                }
            }
        }

        internal bool IsEffectivelyActive => this.IsActive && (this.Parent == null || this.Parent.IsEffectivelyActive);

        internal bool IsEffectivelyVisible => this.IsVisible && (this.Parent == null || this.Parent.IsEffectivelyVisible);

        public Entity AddComponent(Component component)
        {
            component.Owner = this;
            lock (this.components)
            {
                this.components.Add(component);
            }

            if (this.Scene != null && this.Scene.InitializesAtOnce)
            {
                component.Join();
            }

            return this;
        }

        /// <summary>
        /// Returns this entity, the parent, not the child.
        /// </summary>
        public Entity AddChild(Entity entity)
        {
            entity.Parent = this;
            lock (this.children)
            {
                this.children.Add(entity);
            }

            if (this.Scene != null)
            {
                this.Scene.Attach(entity);
            }

            return this;
        }

        public Entity FindChild(string name, bool isRecursive = false)
        {
            foreach (var child in this.ChildEntities)
            {
                if (child.Name == name)
                {
                    return child;
                }
            }

            if (isRecursive)
            {
                foreach (var child in this.ChildEntities)
                {
                    var found = child.FindChild(name, true);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }

        public T FindComponent<T>(bool isExactType = true)
            where T : Component
        {
            foreach (var component in this.Components)
            {
                if (isExactType ? component.GetType() == typeof(T) : component is T)
                {
                    return (T)component;
                }
            }

            return null;
        }

        /// <summary>
        /// This entity and its descendants, depth first.
        /// </summary>
        internal IEnumerable<Entity> Tree()
        {
            yield return this;
            foreach (var child in this.ChildEntities)
            {
                foreach (var entity in child.Tree())
                {
                    yield return entity;
                }
            }
        }

        internal void JoinScene(Scene scene)
        {
            foreach (var entity in this.Tree())
            {
                entity.Scene = scene;
            }
        }

        internal void InitializeTree()
        {
            foreach (var component in this.Components)
            {
                component.Join();
            }

            foreach (var child in this.ChildEntities)
            {
                child.InitializeTree();
            }
        }

        internal void DisposeTree()
        {
            foreach (var component in this.Components)
            {
                component.Dispose();
            }

            foreach (var child in this.ChildEntities)
            {
                child.DisposeTree();
            }
        }
    }

    public abstract class Scene
    {
        /// <summary>
        /// The scene whose code runs on this thread: the one being initialized, else the current one
        /// during a frame. Timers and game actions started by that code belong to it.
        /// </summary>
        [ThreadStatic]
        internal static Scene Running;

        private volatile bool isInitialized;

        private bool isCreated;

        protected Scene()
        {
            this.EntityManager = new EntityManager(this);
        }

        public EntityManager EntityManager { get; }

        public bool IsInitialized => this.isInitialized;

        internal bool IsDisposed { get; private set; }

        /// <summary>
        /// Entities that join before CreateScene has returned wait for the scene's initialization.
        /// </summary>
        internal bool InitializesAtOnce => this.isCreated;

        public void Initialize(GraphicsDevice graphicsDevice)
        {
            if (this.isInitialized)
            {
                return;
            }

            var previous = Running;
            Running = this;
            try
            {
                this.CreateScene();
                this.isCreated = true;
                foreach (var entity in this.EntityManager.Entities)
                {
                    entity.InitializeTree();
                }

                this.isInitialized = true;
            }
            finally
            {
                Running = previous;
            }
        }

        /// <summary>
        /// Engine scene files are not written for this project; no job loads one.
        /// </summary>
        public void Load(string path)
        {
            // Always throws in this stub, unlike the engine's Scene.Load, which builds the scene's
            // entities from the scene file.
            throw new NotSupportedException("The stand-in engine does not load scene files: " + path);
        }

        internal void Attach(Entity entity)
        {
            entity.JoinScene(this);
            if (this.isCreated)
            {
                entity.InitializeTree();
            }
        }

        internal void NavigatedTo()
        {
            this.Start();
        }

        internal IEnumerable<Entity> AllEntities()
        {
            return this.EntityManager.Entities.SelectMany(e => e.Tree());
        }

        internal void Dispose()
        {
            this.IsDisposed = true;
            foreach (var entity in this.EntityManager.Entities)
            {
                entity.DisposeTree();
            }
        }

        protected abstract void CreateScene();

        protected virtual void Start()
        {
        }
    }

    public class ScreenContext
    {
        public ScreenContext(params Scene[] scenes)
        {
            this.Scenes = scenes;
        }

        internal Scene[] Scenes { get; }
    }

    public abstract class Game
    {
        public static Game Current { get; private set; }

        public virtual void Initialize(IApplication application)
        {
            Current = this;
            WaveServices.Reset();
        }

        /// <summary>
        /// Reads the game file; a missing one throws.
        /// </summary>
        public void Load(string path)
        {
            // Only checks that the file exists and ignores its content, unlike the engine's
            // Game.Load, which reads the game information from it.
            StandIn.Host.RequireAsset(path);
        }

        /// <summary>
        /// Pending screen changes, then touches, timers, running animations and game actions, then the
        /// behaviors of every effectively active entity of the current screen context.
        /// </summary>
        public void UpdateFrame(TimeSpan elapsedTime)
        {
            WaveServices.ScreenContextManager.ApplyPending();
            var scenes = WaveServices.ScreenContextManager.CurrentScenes;
            Scene.Running = scenes.FirstOrDefault();
            try
            {
                TouchGestures.Dispatch(scenes);
                WaveServices.TimerFactory.Advance(elapsedTime);
                foreach (var entity in ActiveEntities(scenes))
                {
                    entity.FindComponent<AnimationUI>()?.Advance(elapsedTime);
                }

                GameAction.AdvanceAll(elapsedTime);
                foreach (var entity in ActiveEntities(scenes))
                {
                    foreach (var component in entity.Components)
                    {
                        if (component is Behavior behavior && behavior.IsInitialized && entity.IsEffectivelyActive)
                        {
                            behavior.RunUpdate(elapsedTime);
                        }
                    }
                }
            }
            finally
            {
                Scene.Running = null;
            }
        }

        /// <summary>
        /// Asks every visible drawable of the current screen context to draw.
        /// </summary>
        public void DrawFrame(TimeSpan elapsedTime)
        {
            StandIn.Screen.BeginFrame();
            foreach (var scene in WaveServices.ScreenContextManager.CurrentScenes)
            {
                foreach (var entity in scene.AllEntities().Where(e => e.IsEffectivelyVisible).ToList())
                {
                    foreach (var component in entity.Components)
                    {
                        if (component is Drawable2D drawable && drawable.IsInitialized)
                        {
                            drawable.RunDraw(elapsedTime);
                        }
                    }
                }
            }

            StandIn.Screen.EndFrame();
        }

        /// <summary>
        /// The app returns to the front: the music goes on where it was paused.
        /// </summary>
        public void OnActivated()
        {
            WaveServices.MusicPlayer.Resume();
        }

        /// <summary>
        /// The app leaves the front: the music pauses.
        /// </summary>
        public void OnDeactivated()
        {
            WaveServices.MusicPlayer.Pause();
        }

        private static List<Entity> ActiveEntities(Scene[] scenes)
        {
            return scenes.SelectMany(s => s.AllEntities()).Where(e => e.IsEffectivelyActive).ToList();
        }
    }
}

namespace WaveEngine.Framework.Managers
{
    using System.Collections.Generic;

    public class EntityManager
    {
        private readonly Scene scene;

        private readonly List<Entity> entities = new List<Entity>();

        internal EntityManager(Scene scene)
        {
            this.scene = scene;
        }

        internal Entity[] Entities
        {
            get
            {
                lock (this.entities)
                {
                    return this.entities.ToArray();
                }
            }
        }

        public void Add(Entity entity)
        {
            lock (this.entities)
            {
                this.entities.Add(entity);
            }

            this.scene.Attach(entity);
        }
    }
}

namespace WaveEngine.Framework.Configuration
{
    /// <summary>
    /// Imported by the game's files; nothing of it is used.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace WaveEngine.Framework.Resources
{
    /// <summary>
    /// Imported by the game's files; nothing of it is used.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}
