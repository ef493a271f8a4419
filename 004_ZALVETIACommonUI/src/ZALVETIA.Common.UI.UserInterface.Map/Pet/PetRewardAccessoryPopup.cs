/*
 * Shows an accessory reward popup built from a scene resource, into which callers insert a page
 * node and a background. Its popup state machine takes empty, intro and outro events, and its
 * background state machine takes found and notFound. Outro is the only method that returns a task
 * to await.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups
{
	[SceneResource("PetCommon/PetAccessoryRewardPopup/AccessoryRewardPopup.object")]
	public class PetRewardAccessoryPopup : PopupV3Layout<bool>
	{
		public static class States
		{
			public const string Empty = "empty";
			public const string Intro = "intro";
			public const string Outro = "outro";
			public const string Found = "found";
			public const string NotFound = "notFound";
		}

		protected ControlNode _popupStates;
		protected ControlNode _bgStates;
		protected ContainerNode _pageHolder;
		protected ContainerNode _backgroundHolder;

		public ContainerNode BackgroundHolder => _backgroundHolder;

		public PetRewardAccessoryPopup(ContainerNode node)
			: base(node)
		{
		}

		public void SetPage(ContainerNode page)
		{
			_pageHolder.AddChild(page);
		}

		/// <summary>
		/// Posts the outro event and hands back the task, passing disposeToken through, whereas
		/// PopupStates_Outro sends the same event and returns nothing to await.
		/// </summary>
		public Task Outro(System.Threading.CancellationToken disposeToken)
		{
			return _popupStates.PostStateMachineEventAsync(States.Outro, disposeToken);
		}

		public void PopupStates_Empty()
		{
			_popupStates.StateMachine.SendEvent(States.Empty);
		}

		public void PopupStates_Intro()
		{
			_popupStates.StateMachine.SendEvent(States.Intro);
		}

		public void PopupStates_Outro()
		{
			_popupStates.StateMachine.SendEvent(States.Outro);
		}

		public void BgStates_Found()
		{
			_bgStates.StateMachine.SendEvent(States.Found);
		}

		public void BgStates_NotFound()
		{
			_bgStates.StateMachine.SendEvent(States.NotFound);
		}

		protected override void InitializeComponents()
		{
			// bgStates and pageHolder are searched under popupStates and backgroundHolder under
			// bgStates, so the parents must be found first.
			_popupStates = _sceneObject.FindById<ControlNode>("popupStates");
			_bgStates = _popupStates.FindById<ControlNode>("bgStates");
			_pageHolder = _popupStates.FindById<ContainerNode>("pageHolder");
			_backgroundHolder = _bgStates.FindById<ContainerNode>("backgroundHolder");
			base.InitializeComponents();
		}
	}
}
