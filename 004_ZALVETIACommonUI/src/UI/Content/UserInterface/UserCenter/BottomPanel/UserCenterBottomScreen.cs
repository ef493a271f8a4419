/*
 * Binds the user center bottom panel scene to typed node fields and exposes its holder nodes to
 * callers. InitializeComponents resolves every node, starting at the scene root and working down
 * through nested parents. The inbox icon control is assigned from outside and receives the double
 * friends gift countdown. The main sound node is driven by sending named events to its state
 * machine.
 */
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter
{
	[SceneResource("Panels/BottomPanel/scene.object")]
	public class UserCenterBottomScreen : UiControl
	{
		protected ControlNode _panelAnimation;
		protected ControlNode _specialBonusHoder;
		protected ContainerNode _boostElectricityHolder;
		protected ContainerNode _activeButtonsStates;
		protected ContainerNode _carouselHolder;
		protected ControlNode _mainSound;
		protected LinearLayoutGroupNode _activeButtonsRight;
		protected LinearLayoutGroupNode _activeButtonsLeft;

		public UserCenterBottomScreen(ContainerNode node)
			: base(node)
		{

		}

		/// <summary>
		/// Set from outside this class; until it is assigned, the tooltip getter and the timer
		/// setter below do nothing harmful because both go through the null-conditional operator.
		/// </summary>
		public IInboxIconUiControl InboxIconUiControl { get; set; }
		public ContainerNode CarouselHolder => _carouselHolder;
		public ContainerNode SceneNode => this;

		/// <summary>
		/// Returns null while InboxIconUiControl is unset.
		/// </summary>
		public ControlNode DoubleFriendsGiftsTooltip => InboxIconUiControl?.DoubleFriendsGift;

		public ContainerNode SpecialBonusHolder => _specialBonusHoder;

		public ContainerNode BoostLightningAnimationHolder => _boostElectricityHolder;
		public LinearLayoutGroupNode ActiveLeftButtons => _activeButtonsLeft;
		public LinearLayoutGroupNode ActiveRightButtons => _activeButtonsRight;

		public void SetDoubleFriendsGiftsTime(TimeSpan leftTime)
		{
			// Does nothing when no inbox icon control has been assigned.
			InboxIconUiControl?.SetDoubleFriendsGiftsTimer(leftTime);
		}

		/// <summary>
		/// Event names sent to the mainSound state machine; each must match an event defined in the
		/// scene resource.
		/// </summary>
		public static class States
		{
			public const string Mute = "mute";
			public const string Open = "open";
			public const string Close = "close";
		}

		public void MainSound_Mute()
		{
			_mainSound.StateMachine.SendEvent(States.Mute);
		}

		public void MainSound_Open()
		{
			_mainSound.StateMachine.SendEvent(States.Open);
		}

		public void MainSound_Close()
		{
			_mainSound.StateMachine.SendEvent(States.Close);
		}

		/// <summary>
		/// Lookups are scoped to parents already found, so the order matters: panelAnimation must
		/// be resolved before its four children, and activeButtonsStates before both button groups.
		/// The base initialization runs only after every field is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_panelAnimation = _sceneObject.FindById<ControlNode>("panelAnimation");
			_specialBonusHoder = _sceneObject.FindById<ControlNode>("specialBonusHoder");
			_boostElectricityHolder = _panelAnimation.FindById<ContainerNode>("boostElectricityHolder");
			_activeButtonsStates = _panelAnimation.FindById<ContainerNode>("activeButtonsStates");
			_carouselHolder = _panelAnimation.FindById<ContainerNode>("CarouselHolder");
			_mainSound = _panelAnimation.FindById<ControlNode>("mainSound");			
			_activeButtonsRight = _activeButtonsStates.FindById<LinearLayoutGroupNode>("ActiveButtonsRight");			
			_activeButtonsLeft = _activeButtonsStates.FindById<LinearLayoutGroupNode>("ActiveButtonsLeft");
			base.InitializeComponents();
		}

	}
}
