using ZALVETIA.Common.UI.UserInterface.XBlast.XBlastSheetScreen;
using Machines.Screen;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Screen.Controls;

namespace ZALVETIA.Common.UI.UserInterface.XBlast.XBlastSheetScreen
{
    [SceneResource("XBlast/XBlastGameSheet/blastOfPrizeStaticText.object", AsyncStates.NotAsync)]
    public class XBlastPrizeStaticText : LayoutElementUiControl
    {
        public XBlastPrizeStaticText(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
    }
}
