/*
 * Binds a hammer scene from the purchased item popup folder to a plain UiControl that adds nothing
 * beyond the base component initialization.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.SpecialItemsControls
{
	[DynamicSceneResource("Palace/SpecialItemPurchasedPopup/hammer{1}.object")]
	public class PalaceHammerUiControl : UiControl
	{
		public PalaceHammerUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		protected override void InitializeComponents()
		{
			base.InitializeComponents();
		}
	}
}
