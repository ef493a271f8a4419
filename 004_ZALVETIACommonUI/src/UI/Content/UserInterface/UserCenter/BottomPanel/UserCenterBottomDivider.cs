/*
 * Wraps the bottom-panel divider scene resource as a layout element control, passing its bounds
 * layout root node straight to the base class.
 */
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter
{
	[NotUniquePerMoment(4)]
	[SceneResource("Panels/BottomPanel/divider.object")]
	public class UserCenterBottomDivider : LayoutElementUiControl
	{
		public UserCenterBottomDivider(BoundsLayoutElementNode rootNode) 
            : base(rootNode)
		{
		}
	}
}
