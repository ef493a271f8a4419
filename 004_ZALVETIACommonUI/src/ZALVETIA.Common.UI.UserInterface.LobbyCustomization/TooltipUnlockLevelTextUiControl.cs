/*
 * Shows one level number inside the shared level scene object; the write-only Level property sets
 * the text node, so 25 appears as "25".
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
	[SceneResource("LobbyCustomization/SharedAssets/level.object")]
	[NotUniquePerMoment(10)]
	public class TooltipUnlockLevelTextUiControl : LayoutElementUiControl
	{
		protected MultilineBitmapTextNode _levelTxt;

		public int Level
		{
			set => _levelTxt.TextRenderer.Text = value.ToString();
		}

		public TooltipUnlockLevelTextUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
		{
		}

		protected override void InitializeComponents()
		{
			_levelTxt = _sceneObject.FindById<MultilineBitmapTextNode>("levelTxt");
			base.InitializeComponents();
		}
	}
}
