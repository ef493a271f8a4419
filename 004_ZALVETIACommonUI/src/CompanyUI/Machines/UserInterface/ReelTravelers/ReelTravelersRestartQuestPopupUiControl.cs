/*
 * Wraps the Reel Travelers restart-quest popup, built from the scene object named in its
 * attribute. It exposes the popup's holders and go button, and sends state events to the popup,
 * the go button and the popup button. InitializeComponents looks up every node by id before base
 * initialization. All other members read those fields, so they work only after it has run. Show
 * and Hide post their event and hand back a task that can be cancelled; the RestartQuestPopup_
 * methods send the same events with nothing to await.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers
{
	[DynamicSceneResource("ReelTravelers/RestartQuestPopup/restartQuestPopup.object", AsyncStates.NotLoaded)]
	public class ReelTravelersRestartQuestPopupUiControl : UiControl
	{
		/// <summary>
		/// Event names the scene's state machines accept. The methods below pass the same strings
		/// as literals, so a change here has to be made there as well.
		/// </summary>
		public static class States
		{
			public const string Default = "default";
			public const string Show = "show";
			public const string Hide = "hide ";
			public const string Up = "up";
		}

		/// <summary>
		/// The popup's root control. Every other node is searched under it, except _ctaHolder,
		/// which is searched under _goButton.
		/// </summary>
		protected ControlNode _restartQuestPopup;
		protected RenderStatesNode _textHolder;
		protected RenderStatesNode _titleHolder;
		protected RenderStatesNode _lolgoHolder;
		protected ButtonNode _goButton;
		protected ButtonNode _buttonPopup;
		protected ContainerNode _ctaHolder;

		public ButtonNode GoButton => _goButton;
		public RenderStatesNode TextHolder => _textHolder;
		public RenderStatesNode TitleHolder => _titleHolder;
		public RenderStatesNode LogoHolder => _lolgoHolder;
		public ContainerNode CTAHolder => _ctaHolder;

		public ReelTravelersRestartQuestPopupUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		/// <summary>
		/// Posts through PostStateMachineEventAsync and returns its task, which token can cancel.
		/// RestartQuestPopup_Hide sends the same event but gives the caller nothing to wait on.
		/// </summary>
		public Task Hide(CancellationToken token) => _restartQuestPopup.PostStateMachineEventAsync("hide ", token);

		public Task Show(CancellationToken token) => _restartQuestPopup.PostStateMachineEventAsync("show", token);

		/// <summary>
		/// These synchronous senders return as soon as SendEvent does. Use Show or Hide when the
		/// caller has to wait for the popup.
		/// </summary>
		public void RestartQuestPopup_Default() => _restartQuestPopup.StateMachine.SendEvent("default");

		public void RestartQuestPopup_Show() => _restartQuestPopup.StateMachine.SendEvent("show");

		public void RestartQuestPopup_Hide() => _restartQuestPopup.StateMachine.SendEvent("hide ");

		public void GoButton_Up() => _goButton.StateMachine.SendEvent("up");

		public void ButtonPopup_Up() => _buttonPopup.StateMachine.SendEvent("up");

		/// <summary>
		/// The fields are assigned before base.InitializeComponents runs.
		/// </summary>
		protected override void InitializeComponents()
		{
			_restartQuestPopup = _sceneObject.FindById<ControlNode>("RestartQuestPopup");
			_textHolder = _restartQuestPopup.FindById<RenderStatesNode>("textHolder");
			_titleHolder = _restartQuestPopup.FindById<RenderStatesNode>("titleHolder");
			_lolgoHolder = _restartQuestPopup.FindById<RenderStatesNode>("lolgoHolder");
			_goButton = _restartQuestPopup.FindById<ButtonNode>("goButton");
			_buttonPopup = _restartQuestPopup.FindById<ButtonNode>("ButtonPopup");
			// Found under the go button rather than the popup root, so ctaHolder has to sit inside
			// goButton in the scene.
			_ctaHolder = _goButton.FindById<ContainerNode>("ctaHolder");
			base.InitializeComponents();
		}
	}
}
