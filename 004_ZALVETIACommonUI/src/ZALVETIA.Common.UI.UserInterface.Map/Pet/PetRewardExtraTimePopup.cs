/*
 * Shows an extra time reward popup built from a scene resource, exposing three holder nodes found
 * by id. Callers add a character and a top panel through the setters and place a background
 * through BackgroundHolder.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups
{
	[SceneResource("PetCommon/ExtraTimeRewardPopup/extraTimePopup.object")]
	public class PetRewardExtraTimePopup : PopupV3Layout<bool>
	{
		protected ControlNode _backgroundHolder;
		protected ControlNode _petlHolder;
		protected ControlNode _topPanelHolder;

		public ContainerNode BackgroundHolder => _backgroundHolder;

		public PetRewardExtraTimePopup(ContainerNode node)
			: base(node)
		{
		}

		/// <summary>
		/// Nothing here clears the holder before adding.
		/// </summary>
		public void SetCharacter(ContainerNode characterNode)
		{
			_petlHolder.AddChild(characterNode);
		}

		public void SetTopPanel(ContainerNode topPanelNode)
		{
			_topPanelHolder.AddChild(topPanelNode);
		}

		protected override void InitializeComponents()
		{
			_backgroundHolder = _sceneObject.FindById<ControlNode>("backgroundHolder");
			_petlHolder = _sceneObject.FindById<ControlNode>("petlHolder");
			_topPanelHolder = _sceneObject.FindById<ControlNode>("topPanelHolder");
			base.InitializeComponents();
		}
	}
}
