/*
 * Binds the sheet's prize static-text scene object, loaded synchronously as the attribute
 * declares, to a layout-element control; the class adds no behaviour of its own and only hands its
 * root node to the base.
 */
using ZALVETIA.Common.UI.UserInterface.XBlast.XBlastSheetScreen;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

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
