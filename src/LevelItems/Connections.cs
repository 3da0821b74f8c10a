/*
 * Draws a trigger's links to the level items it controls as streams of particles. Show walks the
 * trigger's item list and skips null entries. For each item it gets an emitter from
 * CreateConnectionParticles that starts at the trigger and flows toward the item, and adds it as a
 * sibling of the trigger's entity. A teleport with a pair gets its own colour and a second stream
 * toward the pair. Each call to Show adds new emitters; nothing here removes earlier ones.
 */
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Common.Graphics;
using WaveEngine.Components.Particles;
using WaveEngine.Components.Graphics3D;
using WaveEngine.Common.Math;
using WaveEngine.Materials;
using Last_Move.Components;

namespace Last_Move.LevelItems
{
    class Connections : Component
    {
        public Trigger Trigger { get; set; }
        public void Show()
        {
            
            // Trigger and its entity must be set, and the entity must already have a parent,
            // because every emitter is attached to that parent.
            Transform2D triggerTransform = Trigger.Entity.FindComponent<Transform2D>();
            foreach (var item in Trigger.LevelItems)
            {
                if (item != null)
                {
                    Transform2D itemTransform = item.Entity.FindComponent<Transform2D>();
                    Color color = new Color(173, 157, 147, 255);
                    // The paired teleport's colour replaces the default for both of its streams,
                    // and the pair gets an extra stream from the trigger.
                    if (item is Teleport && ((item as Teleport).Pair != null)){
                        color = (item as Teleport).Behavior.getColor((item as Teleport).Id);
                        Entity entity2 = CreateConnectionParticles((item as Teleport).Pair.Entity.FindComponent<Transform2D>(), triggerTransform, color);
                            this.Trigger.Entity.Parent.AddChild(entity2);
                    }
                        Entity entity = CreateConnectionParticles(itemTransform, triggerTransform, color);
                        this.Trigger.Entity.Parent.AddChild(entity);
                    
                }
            }
        }

        /// <summary>
        /// Each emitter sits at the trigger, with no random velocity, no gravity and one colour, so
        /// its particles travel in a straight line toward the item.
        /// </summary>
        protected Entity CreateConnectionParticles(Transform2D itemTransform, Transform2D triggerTransform, Color color)
        {
            var emitterEntity = new Entity()
            .AddComponent(new Transform2D()
            {
                LocalPosition = triggerTransform.LocalPosition,
                DrawOrder = -9f
            });

            var material = new StandardMaterial()
            {
                Diffuse1Path = "Content/Assets/UI/Particle.png",
                LightingEnabled = false,
                VertexColorEnable = true
            };

            material.LayerId = WaveEngine.Framework.Graphics.DefaultLayers.Alpha;

            material.DiffuseColor = Color.White;

            return emitterEntity
                .AddComponent(new MaterialsMap(material))
                .AddComponent(new ParticleSystem2D()
                {
                    Emit = true,
                    NumParticles = 100,
                    EmitRate = 10,
                    MinLife = (itemTransform.Position-triggerTransform.Position).Length(),
                    MaxLife = (itemTransform.Position - triggerTransform.Position).Length(),
                    LocalVelocity = (itemTransform.LocalPosition - triggerTransform.LocalPosition)*0.005f,
                    RandomVelocity = new Vector2(0.0f, 0.0f),
                    MinSize = 3,
                    MaxSize =  6,
                    MinRotateSpeed = 0,
                    MaxRotateSpeed = 0,
                    EndDeltaScale = 0f,
                    EmitterSize = new Vector3(5f, 5f, 0),
                    Gravity = new Vector2(0f, 0f),
                    EmitterShape = ParticleSystem2D.Shape.Circle,
                    MaxColor = color,
                    MinColor = color,
                    AlphaEnabled = false
                })
                .AddComponent(
                new ConnectionParticleRenderer
                {
                    startPos = triggerTransform.Position,
                    endPos = itemTransform.Position
                });
        }
    }
}
