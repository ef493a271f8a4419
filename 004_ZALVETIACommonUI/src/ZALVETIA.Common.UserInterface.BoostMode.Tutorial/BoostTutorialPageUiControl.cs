using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.BoostMode.Tutorial
{
    /// <summary>
    /// One page of the boost mode tutorial (BoostTutorialPopup); BoostModeTutorialPageFactory makes it by its index.
    /// </summary>
    [NotUniquePerMoment(2)]
    [DynamicSceneResource("BoostMode/Tutorial/page{0}.object")]
    public class BoostTutorialPageUiControl : UiControl
    {
        public BoostTutorialPageUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
