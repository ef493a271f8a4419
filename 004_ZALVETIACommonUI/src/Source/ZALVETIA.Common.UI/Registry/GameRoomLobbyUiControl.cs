/*
 * Wraps the game room lobby screen. Holders for the background, lights and carousel are handed to
 * callers to fill, and two arrow buttons report clicks through the control's own events. Small
 * wrappers send named events to the state machines of the arrows, their pressed sounds and the
 * background sound. InitializeComponents must run before OnInitialize, because OnInitialize
 * subscribes to the arrow buttons it looks up.
 */
using System;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

//Monosyne Generator 2.0
namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
	[SceneResource("GameRoom/lobbyUI/scene.object", AsyncStates.None)]
	public class GameRoomLobbyUiControl : UiControl
	{
		#region Private Fields

		protected ControlNode _bgHolder;
		protected ButtonNode _leftArrow;
		protected ButtonNode _rightArrow;
		protected ControlNode _bgSound;
		protected ControlNode _carouselHolder;
		protected LinearLayoutGroupNode _lights;
		protected ControlNode _lightsHolder;
		protected ControlNode _leftArrowpressedSound;
		protected ControlNode _rightArrowpressedSound;
		#endregion

		#region Constructors
		public GameRoomLobbyUiControl( AbstractNode node ) : base( node )
		{

		}

		#endregion

		#region Public Properties

		/// <summary>
		/// These are raised by private handlers attached in OnInitialize rather than through
		/// forwarding accessors, so subscribers can attach before the buttons are found.
		/// </summary>
		public event Action LeftArrowClicked;
		public event Action RightArrowClicked;
		public ControlNode BackgroundHolder
		{
			get
			{
				return _bgHolder;
			}
		}
		public ControlNode LightsHolder
		{
			get
			{
				return _lightsHolder;
			}
		}
		public ControlNode CarouselHolder
		{
			get
			{
				return _carouselHolder;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Hooks the arrow buttons' Clicked events to the private handlers that re-raise
		/// LeftArrowClicked and RightArrowClicked, then lets the base class finish initializing.
		/// </summary>
		protected override void OnInitialize()
		{
			_leftArrow.Clicked += OnLeftArrowClicked;
			_rightArrow.Clicked += OnRightArrowClicked;

			base.OnInitialize();
		}

		/// <summary>
		/// Sets visibility on _lightsHolder, not on the lights layout group that contains it.
		/// </summary>
		public void ToggleLights(bool visible)
		{
			_lightsHolder.Visible = visible;
		}

		/// <summary>
		/// The null-conditional invoke makes a click with no subscribers a no-op.
		/// </summary>
		private void OnLeftArrowClicked()
		{
			LeftArrowClicked?.Invoke();
		}

		private void OnRightArrowClicked()
		{
			RightArrowClicked?.Invoke();
		}

		public void SoundOn()
		{
			BgSound_On();
		}

		public void SoundOff()
		{
			BgSound_Off();
		}

		/// <summary>
		/// Enable sends up and Disable sends disable to the arrow's state machine. The pressed
		/// sound nodes are not touched here and have separate TurnOn and TurnOff wrappers.
		/// </summary>
		public void LeftArrowEnable()
		{
			LeftArrow_Up();
		}

		public void LeftArrowDisable()
		{
			LeftArrow_Disable();
		}

		public void RightArrowEnable()
		{
			RightArrow_Up();
		}

		public void RightArrowDisable()
		{
			RightArrow_Disable();
		}

		#region _leftArrow
		public void LeftArrow_Up() => _leftArrow.StateMachine.SendEvent("up");

		public void LeftArrow_Disable() => _leftArrow.StateMachine.SendEvent("disable");


		#endregion

		#region _leftArrowpressedSound
		public void LeftArrowpressedSound_TurnOff() => _leftArrowpressedSound.StateMachine.SendEvent("turnOff");

		public void LeftArrowpressedSound_TurnOn() => _leftArrowpressedSound.StateMachine.SendEvent("turnOn");


		#endregion

		#region _rightArrow
		public void RightArrow_Up() => _rightArrow.StateMachine.SendEvent("up");

		public void RightArrow_Disable() => _rightArrow.StateMachine.SendEvent("disable");


		#endregion

		#region _rightArrowpressedSound
		public void RightArrowpressedSound_TurnOff() => _rightArrowpressedSound.StateMachine.SendEvent("turnOff");

		public void RightArrowpressedSound_TurnOn() => _rightArrowpressedSound.StateMachine.SendEvent("turnOn");


		#endregion

		#region _bgSound
		public void BgSound_On() => _bgSound.StateMachine.SendEvent("on");

		public void BgSound_Off() => _bgSound.StateMachine.SendEvent("off");

		public static class States
		{

			public const string Up = "up";

			public const string Disable = "disable";

			public const string TurnOff = "turnOff";

			public const string TurnOn = "turnOn";

			public const string On = "on";

			public const string Off = "off";


		}
		#endregion
		#endregion

		#region UiControl
		/// <summary>
		/// Both pressed sound nodes share the id pressedSound and are told apart only by searching
		/// under each arrow. lightsHolder is searched under _lights, so those parent fields must be
		/// assigned first.
		/// </summary>
		protected override void InitializeComponents()
		{
			// Controls
			_bgHolder = _sceneObject.FindById<ControlNode>( "bgHolder" );
			_leftArrow = _sceneObject.FindById<ButtonNode>( "leftArrow" );
			_rightArrow = _sceneObject.FindById<ButtonNode>( "rightArrow" );
			_bgSound = _sceneObject.FindById<ControlNode>( "bgSound" );
			_carouselHolder = _sceneObject.FindById<ControlNode>( "carouselHolder" );
			_lights = _sceneObject.FindById<LinearLayoutGroupNode>( "lights" );
			_lightsHolder = _lights.FindById<ControlNode>( "lightsHolder" );
			_leftArrowpressedSound = _leftArrow.FindById<ControlNode>( "pressedSound" );
			_rightArrowpressedSound = _rightArrow.FindById<ControlNode>( "pressedSound" );

			base.InitializeComponents();
		}
		#endregion
	}
}
