/*
 * A sidebar widget for Legions that resolves a height node and a content holder from its scene.
 * WidgetHeight reads the height node's current bounding rectangle, so it follows that node's
 * layout rather than a stored value.
 */
using ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
	[SceneResource("WidgetSidebar/Widgets/legions.object")]
	public class Legions2WidgetUiControl : WidgetUiControlBase
	{
		protected ControlNode _heightWidget;

		protected ControlNode _widgetHolder;

		public event Action OnWidgetClick;

		public override int WidgetHeight => _heightWidget.BoundingRect.Height;

		public ContainerNode WidgetHolder => _widgetHolder;

		public Legions2WidgetUiControl(BoundsLayoutElementNode rootNode)
			: base(rootNode)
		{
		}

		protected override void InitializeComponents()
		{
			_heightWidget = _sceneObject.FindById<ControlNode>("heightWidget");
			// The holder is typed ControlNode but is exposed as ContainerNode through
			// WidgetHolder.
			_widgetHolder = _sceneObject.FindById<ControlNode>("widgetHolder");
			base.InitializeComponents();
		}
	}
}
