/*
 * Wraps one title line of the mission popup, built from its scene resource, and exposes its text
 * as a string through a bitmap text node found by id during component initialization.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers.Goals
{
	[SceneResource("ReelTravelers/MissionPopup/titleTextItem.object")]
	public class ReelTravelersGoalsTitleUiControl : TextLayoutElementUiControl
    {
		protected BitmapTextNode _titleTxt;

		/// <summary>
		/// Reads and writes the node's line renderer directly, so using it before
		/// InitializeComponents has assigned _titleTxt fails on a null field.
		/// </summary>
		public string Value
		{
			get => _titleTxt.TextLineRenderer.Text;
			set => _titleTxt.TextLineRenderer.Text = value;
		}
		
		public ReelTravelersGoalsTitleUiControl(TextLayoutElementNode rootNode) : base(rootNode)
        {
        }
	
		protected override void InitializeComponents()
		{
			_titleTxt = _sceneObject.FindById<BitmapTextNode>("titleTxt");
		
			base.InitializeComponents();
		}
	}
}
