/*
 * Builds the scene by loading its contents from the MyScene.wscene content file when the engine
 * calls CreateScene.
 */
namespace Last_Move.Scenes
{
    using WaveEngine.Components.Cameras;
    using WaveEngine.Components.Graphics2D;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Managers;
    using WaveEngine.Framework.Services;

    public class MyScene : Scene
    {
        protected override void CreateScene()
        {
            this.Load("Content/Scenes/MyScene.wscene");
        }
    }
}
