/*
 * Gives the minigame engine a fixed footer draw order of 1000 and passes scene centering on to the
 * node's CenterScene and CenterSceneFullPosition extension methods.
 */
using TelmeRia.Shared;
using Monosyne;
using Monosyne.Scene.V3;
using MinigameEngine.Infrastructure.Interface;

namespace TelmeRia.Minigame.MiniGamePluginV3
{
    public class UtilsService: ICommonService
    {
        public int FooterDrawOrder => 1000;

        public void CenterSceneFullPosition(AbstractNode roundScene, Game game)
        {
            roundScene.CenterSceneFullPosition(game);
        }

        public void CenterScene(AbstractNode roundScene, Game game)
        {
            roundScene.CenterScene(game);
        }
    }
}
