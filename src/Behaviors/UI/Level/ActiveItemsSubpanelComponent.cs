/*
 * Builds and animates a row of gem icons for the level's active items. CreateGemEntites places one
 * to four gems at fixed horizontal offsets. It builds each one with createGem and keeps them in
 * activeGems in the same order as the items passed in. activateGem and GrayOutCompletedGem look
 * gems up by that index, so CreateGemEntites must run first. Until then the list is null.
 */
using System;
using System.Collections.Generic;
using Last_Move.LevelItems;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Components.GameActions;
using WaveEngine.Common.Attributes;
using WaveEngine.Framework.Managers;
using Last_Move.Levels;

namespace Last_Move.Behaviors.UI.Level
{
    class ActiveItemsSubpanelComponent : Component
    {
        /// <summary>
        /// Holds the tinted template entities returned by createGem, not the base entities, so
        /// later scaling and tinting leave the bases untouched.
        /// </summary>
        List<Entity> activeGems; 
        /// <summary>
        /// Each call builds a new list. A count of 0 or more than 4 leaves it empty, because no
        /// branch matches.
        /// </summary>
        public void CreateGemEntites(List<ActiveItem> activeItems)
        {
            activeGems = new List<Entity>();
            if (activeItems.Count == 1)
            {
                activeGems.Add(createGem(0, activeItems[0].Item));
            }
            else if (activeItems.Count == 2)
            {
                // Two gems sit 100 units apart, centred on 0.
                activeGems.Add(createGem(-50, activeItems[0].Item));
                activeGems.Add(createGem(50, activeItems[1].Item));
            }
            else if(activeItems.Count == 3)
            {
                // Three gems are spaced 90 apart, with the middle one at 0.
                activeGems.Add(createGem(-90, activeItems[0].Item));
                activeGems.Add(createGem(0, activeItems[1].Item));
                activeGems.Add(createGem(90, activeItems[2].Item));
            }
            else if(activeItems.Count == 4)
            {
                // Four gems are spaced 100 apart: -150, -50, 50, 150.
                activeGems.Add(createGem(-150, activeItems[0].Item));
                activeGems.Add(createGem(-50, activeItems[1].Item));
                activeGems.Add(createGem(50, activeItems[2].Item));
                activeGems.Add(createGem(150, activeItems[3].Item));
            }
        }

        /// <summary>
        /// Adds two entities to the owner at the same x: a base sprite drawn at order -1 and a
        /// template sprite at order -2 scaled to 0.51. The template is tinted by
        /// LevelsInfo.gemColors[item.Id], so the Id must be a valid index there. A third entity, an
        /// overlay, is added as the template's child. The template entity is returned.
        /// </summary>
        public Entity createGem(float x, GemStart item)
        {

            var gemBase = new Entity()
                      .AddComponent(new Transform2D { X = x, Origin = new Vector2(0.5f, 0.5f), DrawOrder = -1 })
                      .AddComponent(new Sprite("Content/Assets/UI/LevelScene/ActiveGemBase.png"))
                      .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));
            Owner.AddChild(gemBase);

            // AddComponent returns the entity it was called on, so gemEntity on the next line is
            // this same borderEntity.
            var borderEntity = new Entity().AddComponent(new Transform2D { X = x, Origin = new Vector2(0.5f, 0.5f), DrawOrder = -2, LocalScale = new Vector2(0.51f) });
            var gemEntity = borderEntity.AddComponent(new Sprite("Content/Assets/Level/gemTemplate.png")
            { TintColor = LevelsInfo.gemColors[item.Id] })
                  .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));
            Owner.AddChild(gemEntity);

            // Has no X of its own, so it stays centred on its parent, at 1.05 of the parent's
            // scale.
            var content = new Entity().AddComponent(new Transform2D { Origin = new Vector2(0.5f, 0.5f), LocalScale = new Vector2(1.05f),   DrawOrder = -1 })
                      .AddComponent(new Sprite("Content/Assets/Level/gem.png"))
                      .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));
            gemEntity.AddChild(content);

            return gemEntity;

        }

        /// <summary>
        /// The chosen gem grows to 0.51 and every other gem shrinks to 0.41. For index 1 of three
        /// gems, gem 1 goes to 0.51 and gems 0 and 2 go to 0.41. An index outside the list shrinks
        /// all of them.
        /// </summary>
        public void activateGem(int index)
        {
            for(int i = 0;i < activeGems.Count;i++)
            {
                if (i == index)
                {
                    createActivateAnimation(activeGems[i],0.51f);
                }
                else {
                    createActivateAnimation(activeGems[i], 0.41f);
                }
            }
        }

        public void GrayOutCompletedGem(int index)
        {
            // Only the template sprite's tint changes, to an opaque dark gray. The base and
            // overlay sprites keep their colours.
            activeGems[index].FindComponent<Sprite>().TintColor = new Color(50, 50, 50, 255);
        }
        /// <summary>
        /// Starts from the current X scale, so a call during an earlier animation continues from
        /// wherever that one has reached. Each frame writes the value to both axes over 250 ms.
        /// </summary>
        public void createActivateAnimation(Entity entity, float endValue)
        {
            (new FloatAnimationGameAction(
                entity,
                entity.FindComponent<Transform2D>().LocalScale.X,
                endValue,
                TimeSpan.FromMilliseconds(250),
                EaseFunction.EaseOutSine,
                value => entity.FindComponent<Transform2D>().LocalScale = new Vector2(value))).Run();
        }
    }
}
