// Stand-in for the maker's MinigameEngine library, its infrastructure interfaces: the services that a
// mini-game plugin hands to the engine (the scene placing service and the resource manager that loads the
// round scenes), which the game implements (TelmeRia.Minigame.MiniGamePluginV3.UtilsService and
// MinigameResourceManager). The engine itself is in Engine.cs, its messages in Messaging.cs.
using Monosyne;
using Monosyne.Scene.V3;

namespace MinigameEngine.Infrastructure.Interface
{
    public interface ICommonService
    {
        int FooterDrawOrder { get; }
        void CenterSceneFullPosition(AbstractNode roundScene, Game game);
        void CenterScene(AbstractNode roundScene, Game game);
    }

    public interface IResourceManager
    {
        ContainerNode LoadScene(string sceneFile, string key = "root");
    }
}
