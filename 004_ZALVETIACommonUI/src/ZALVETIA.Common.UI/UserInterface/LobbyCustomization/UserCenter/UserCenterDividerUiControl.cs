/*
 * Wraps the side-panel divider scene object as a layout element control and adds no nodes or
 * behaviour of its own.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.View;

using Monosyne.Utils;
using Monosyne.Scene.V3.Animations;
using Monosyne.Core;
using Slots.Common.Scene.Resources;
using XLog;
using Slots.Common.Scene;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.UserCenter
{
    [NotUniquePerMoment(10)]
    [SceneResource("LobbyCustomization/SidePanel/divider.object")]
    public class UserCenterDividerUiControl : LayoutElementUiControl
    {
        public UserCenterDividerUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {

        }

        /******************************************************************
         *                     INITIALIZE NODES                           *
         ******************************************************************/

        protected override void InitializeComponents()
        {
            // Only delegates to the base; no child nodes are looked up for the divider.
            base.InitializeComponents();
        }
    }
}
