/*
 * Loads the under-construction level content scene as a plain UiControl, with no lookups or
 * methods of its own beyond the base class.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Game;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	[SceneResource("Palace/Building/underConstructionLevelContent.object", AsyncStates.Sync)]
	public class PalaceUnderConstructionLevelUi : UiControl
	{
		public PalaceUnderConstructionLevelUi(AbstractNode rootNode) : base(rootNode)
		{
		}
	}
}
