using Monosyne;
using Monosyne.Ext;
using Slots.Common.Machines.Payouts;
using Monosyne.Tools.StringFormat;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.View;

using Monosyne.Utils;
using Monosyne.Scene.V3.Measurement;
using Monosyne.Scene.V3.Animations;
using Monosyne.Core;
using Monosyne.I18n.Common;
using Monosyne.Scene.V3.Sequence;
using Slots.Common.Scene.Resources;
using XLog;
using ZALVETIA.Common.UI.Machines.Playtable;
using Slots.Common.Machines.KycConstraint;
using TelmeRia.Core.PlaytableUi;
using Slots.Common.Scene;
using Slots.Common.Tools.RemoteConfig;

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
            base.InitializeComponents();
        }
    }
}
