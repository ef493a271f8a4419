/*
 * Wraps a chapter icon scene object as a layout element and, when components are initialized,
 * looks up its child node with id "iconHolder" and exposes it through IconHodler. The lookup runs
 * before the base initialization, so the field is already set when that runs.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;
using ZALVETIA.Common.UI.UserInterface.Palace;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
	[SceneResource("Palace/UiComponents/chapterIconItem.object")]
	[NotUniquePerMoment(5)]
	public class PalaceBonusRouleteIconHolder : LayoutElementUiControl
	{
		protected ControlNode _iconHolder;
		
		public ControlNode IconHodler
		{
			get { return _iconHolder; }
		}
		
		public PalaceBonusRouleteIconHolder (BoundsLayoutElementNode rootNode)
			: base(rootNode)
		{
		}
		
		protected override void InitializeComponents ()
		{
			_iconHolder = _sceneObject.FindById<ControlNode>("iconHolder");
			base.InitializeComponents();
		}
	}
}
