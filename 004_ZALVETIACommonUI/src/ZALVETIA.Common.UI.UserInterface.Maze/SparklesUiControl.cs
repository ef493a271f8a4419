using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Maze
{
    // The sparkles that fly from a maze door to the progress bar's start: a scene of particles that plays as it is
    // added (the door holds it under its particles node until cleared).
    [DynamicSceneResource("{ReadySetShowMaze}/Rooms/sparkles.object")]
    [NotUniquePerMoment(5)]
    public class SparklesUiControl : UiControl
    {
        public SparklesUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
