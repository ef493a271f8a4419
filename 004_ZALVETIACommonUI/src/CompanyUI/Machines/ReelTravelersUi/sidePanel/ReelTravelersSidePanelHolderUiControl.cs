/*
 * Wraps the item-holder scene object as a layout element and exposes its "itemHolder" control node
 * as a container for side-panel widgets.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers.SidePanel
{
	[NotUniquePerMoment(10)]
	[SceneResource("ReelTravelers/ProgressionPanel/itemHolder.object", AsyncStates.NotLoaded)]
	public class ReelTravelersSidePanelHolderUiControl : LayoutElementUiControl
	{
		protected ControlNode _itemHolder;

		/// <summary>
		/// Returns null until InitializeComponents has assigned the field.
		/// </summary>
		public ContainerNode WidgetHolder => _itemHolder;

		public ReelTravelersSidePanelHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
		{
		}

		protected override void InitializeComponents()
		{
			// Resolved before the base initialization call, so the node is already set when that
			// call runs.
			_itemHolder = _sceneObject.FindById<ControlNode>("itemHolder");
			base.InitializeComponents();
		}
	}
}
