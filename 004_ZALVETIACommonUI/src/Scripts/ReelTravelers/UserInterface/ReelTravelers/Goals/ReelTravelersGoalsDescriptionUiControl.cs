/*
 * Wraps one description line of the mission popup, built from its scene resource, and exposes its
 * text as a string through a bitmap text node found by id during component initialization.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers.Goals
{
	[SceneResource("ReelTravelers/MissionPopup/descriptionTextItem.object")]
	public class ReelTravelersGoalsDescriptionUiControl : TextLayoutElementUiControl
    {
		protected BitmapTextNode _descriptionTxt;

		/// <summary>
		/// Reads and writes the node's line renderer directly, so using it before
		/// InitializeComponents has assigned _descriptionTxt fails on a null field.
		/// </summary>
		public string Value
		{
			get => _descriptionTxt.TextLineRenderer.Text;
			set => _descriptionTxt.TextLineRenderer.Text = value;
		}
		
		public ReelTravelersGoalsDescriptionUiControl(TextLayoutElementNode rootNode) : base(rootNode)
        {
        }
	
		protected override void InitializeComponents()
		{
			_descriptionTxt = _sceneObject.FindById<BitmapTextNode>("descriptionTxt");
		
			base.InitializeComponents();
		}
	}
}
