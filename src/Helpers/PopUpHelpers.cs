/*
 * Builds a set of message pop-ups over a shared overlay and shows them by index. CreateScene must
 * run first: it stores the overlay and optional menu panel, and it creates one screen per message
 * with a background sprite and text. It then adds the screens to the entity manager and gives each
 * a close button. show brings up the overlay and then opens the chosen panel; the close button
 * hides the panel, then the overlay, and restores the menu panel when one was given.
 */
using System;
using System.Collections.Generic;
using Last_Move.Behaviors;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Managers;
using Last_Move.Behaviors.UI;
using WaveEngine.Components.Graphics2D;
using Last_Move.Components;
using WaveEngine.Common.Graphics;
using WaveEngine.Components.Animation;
using WaveEngine.Framework.UI;
using WaveEngine.Common.Math;

namespace Last_Move.Helpers
{
    class PopUpHelpers
    {
        /// <summary>
        /// The order set in CreateScene is the index callers pass to show: 0 is the success message
        /// and 1 to 12 are the error messages.
        /// </summary>
        List<Entity> screens;
        Entity overlay;
        Entity menuPanel;



        public void CreateScene(EntityManager EntityManager, Entity ov, Entity mp = null)
        {
            screens = new List<Entity>();

            this.overlay = ov;
            this.menuPanel = mp;

            this.screens.Add(getScreen("success", "Purchase successful"));
            this.screens.Add(getScreen("error", "Something went wrong!"));
            this.screens.Add(getScreen("error", "Purchase failed!"));
            this.screens.Add(getScreen("error", "Connection failed!"));
            this.screens.Add(getScreen("error", "General Error!"));
            this.screens.Add(getScreen("error", "Purchase already owned!"));
            this.screens.Add(getScreen("error", "Purchase canceled!"));
            this.screens.Add(getScreen("error", "Item Unavailable!"));
            this.screens.Add(getScreen("error", "App store Unavailable!"));
            this.screens.Add(getScreen("error", "Billing Unavailable!"));
            this.screens.Add(getScreen("error", "Payment Invalid!"));
            this.screens.Add(getScreen("error", "Service Unavailable"));
            this.screens.Add(getScreen("error", "Payment not allowed!"));

            for (int i = 0; i < this.screens.Count; i++)
            {
                EntityManager.Add(this.screens[i]);
            }

            this.makeCloseButton();
        }

        /// <summary>
        /// The index is used only inside the callback passed to the overlay's Show, so an
        /// out-of-range value fails there rather than at this call.
        /// </summary>
        public void show(int screen)
        {
            this.overlay
                .FindComponent<OverlayBehavior>()
                .Show(() => {
                    this.screens[screen].FindComponent<PopUpBehavior>().ShowPanel(null);
                }, 0.85f);
        }

        /// <summary>
        /// Unknown kinds fall back to the error image with a fixed text instead of throwing.
        /// </summary>
        protected Entity getScreen(string scene, string text)
        {
            switch (scene)
            {
                case "success":
                    return this.Make("Content/Assets/UI/PopUps/success.png", text);
                case "error":
                    return this.Make("Content/Assets/UI/PopUps/error.png", text);
                default:
                    return this.Make("Content/Assets/UI/PopUps/error.png", "Entity failed to make.");
            }

        }

        /// <summary>
        /// Each close button becomes a child of its own screen, offset (200, -200) from it and
        /// drawn with DrawOrder -1.
        /// </summary>
        protected void makeCloseButton()
        {
            foreach (Entity screen in this.screens)
            {
                // The action closure captures this per-screen variable, so each button hides its
                // own screen.
                Entity popUpScreen = screen;
                var entity = new Entity("closeButton");
                entity.AddComponent(new Transform2D()
                {
                    LocalPosition = new Vector2(200, -200),
                    DrawOrder = -1

                }).AddComponent(new SpriteAtlas("Content/Assets/UI/StoreScreen/Buttons.spritesheet"))
                    .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                    .AddComponent(new Animation2D());

                popUpScreen.AddChild(ScenesHelpers.AppendInterfaceInput(entity.AddComponent(new ButtonBehavior()
                {
                    AnimationIdle = "CloseButton",
                    AnimationActive = "CloseButtonPressed",
                    Action = () =>
                    {
                        // When there is a menu panel, its children are reactivated before the
                        // pop-up starts hiding.
                        if (this.menuPanel != null)
                        {
                            EnableBackground();
                        }

                        popUpScreen.FindComponent<PopUpBehavior>().HidePanel(
                            () =>
                            {
                                // The overlay is hidden and the play button re-enabled from the
                                // callback passed to HidePanel, not immediately on press.
                                this.overlay.FindComponent<OverlayBehavior>().Hide(null);

                                // Any exception from the play-button lookup is swallowed, so it
                                // cannot interrupt the rest of closing.
                                try
                                {
                                    if (this.menuPanel != null)
                                    {
                                        this.menuPanel.FindChild("playButton", false).FindComponent<ButtonBehavior>().Enabled = true;
                                    }
                                }
                                catch (Exception)
                                {
                                }


                            }
                        );
                    }
                })));
            }


        }

        /// <summary>
        /// Screen root with a centred origin and DrawOrder -20, carrying the PopUpBehavior that
        /// show and the close button drive.
        /// </summary>
        protected Entity Make(string path, string text)
        {
            return new Entity()
                .AddComponent(new Transform2D
                {
                    Origin = new Vector2(.5f, .5f),
                    DrawOrder = -20
                })
                .AddComponent(new Sprite(path))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new PopUpBehavior())
                .AddChild(this.makeTextBlock(text));
        }


        protected Entity makeTextBlock(string text)
        {
            var entity = new Entity();

            // The text sits on a child entity offset (-260, 50) and scaled 2x relative to the
            // screen.
            entity.AddComponent(new Transform2D
            {
                X = -260,
                Y = 50,
                Origin = new Vector2(0, 0),
                Scale = new Vector2(2, 2),
                DrawOrder = -1,
            });

            return entity
                .AddChild(new AlphaTextBlock()
                {
                    Text = text,
                    FontPath = "Content/Assets/Fonts/LastMoveFont_16.ttf",
                    Foreground = new Color("#ffffffaa"),
                    HorizontalAlignment = HorizontalAlignment.Center
                }.Entity);
        }

        /// <summary>
        /// Both background methods require menuPanel to be non-null; they switch every direct child
        /// of the panel on or off.
        /// </summary>
        protected void EnableBackground()
		{
            foreach(var entity in this.menuPanel.ChildEntities)
			{
                entity.IsActive = true;
			}
		}

        protected void DisableBackground()
		{
            foreach (var entity in this.menuPanel.ChildEntities)
            {
                entity.IsActive = false;
            }
        }
    }
}
