/*
 * Drives a five-slot icon carousel by sending named events to the state machines of scene nodes
 * that InitializeComponents looks up. OnInitialize then builds two views of the five icon holders:
 * a dictionary keyed by CarouselPosition and a list in rotation order. It also builds a table of
 * left/right event pairs. MoveLeft and MoveRight send the event for the current rotation step,
 * then move two counters in opposite directions: _currentPosition picks the next event pair and
 * _frontIndex picks the list entry that GetCurrentIconHolder returns. The async helpers wait for
 * named filters on the carousel node and can be canceled through a token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;
//Monosyne Generator 2.0
namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
	[SceneResource("GameRoom/lobbyUI/carousel.object", AsyncStates.None)]
	public class GameRoomCarouselUiControl : UiControl
	{
		/// <summary>
		/// Number of icon holders and of rotation steps. Both counters wrap modulo this value, so
		/// it must match the five entries in _positions and in IconsList.
		/// </summary>
		public const int ItemsInCarousel = 5;
		#region Private Fields
		/// <summary>
		/// Index into IconsList of the holder that GetCurrentIconHolder reports. It moves opposite
		/// to _currentPosition, so it always equals (5 - _currentPosition) % 5; after one MoveLeft
		/// from the start, _currentPosition is 1 and _frontIndex is 4.
		/// </summary>
		private int _frontIndex = 0;
		/// <summary>
		/// Index into _positions of the event pair the next move will use. MoveLeft raises it by
		/// one and MoveRight lowers it by one, modulo ItemsInCarousel.
		/// </summary>
		private int _currentPosition = 0;
		/// <summary>
		/// For each rotation step, the event that MoveLeft sends and the event that MoveRight sends
		/// from that step; null until InitializePositions runs.
		/// </summary>
		private List<(Action left, Action right)> _positions;

		protected ControlNode _carouselStates;
		protected ContainerNode _iconHolder4;
		protected ContainerNode _iconHolder5;
		protected ContainerNode _iconHolder1;
		protected ContainerNode _iconHolder2;
		protected ContainerNode _iconHolder3;
		protected ContainerNode _ftueHolder;
		protected ControlNode _scrollAreaStates;
		protected ControlNode _scrollSound;
		protected WidgetNode _scrollArea;
		#endregion

		#region Constructors
		public GameRoomCarouselUiControl(AbstractNode node ) : base( node )
		{

		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Values 1 to 5 serve only as keys into IconsHolder here.
		/// </summary>
		public enum CarouselPosition
		{
			Front = 1,
			FrontLeft = 2,
			FrontRight = 3,
			BackLeft = 4,
			BackRight = 5
		}

		/// <summary>
		/// Null until OnInitialize builds it.
		/// </summary>
		public Dictionary<CarouselPosition, ContainerNode> IconsHolder { get; private set; }

		/// <summary>
		/// The same five holders in the order Front, FrontLeft, BackLeft, BackRight, FrontRight
		/// (holders 1, 2, 4, 5, 3); _frontIndex indexes into this order.
		/// </summary>
		private List<ContainerNode> IconsList { get; set; }
		
		public WidgetNode ScrollArea
		{
			get
			{
				return _scrollArea;
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Returns null instead of throwing when the list is empty or not built yet, or when the
		/// index is out of range; once initialized, the move logic keeps the index within 0 to 4.
		/// </summary>
		public ContainerNode GetCurrentIconHolder()
		{
			if ( IconsList.IsNullOrEmpty() || _frontIndex < 0 || _frontIndex >= IconsList.Count )
			{
				return null;
			}

			return IconsList[_frontIndex];
		}

		/// <summary>
		/// Both tables read the holder fields, so those nodes must already have been looked up by
		/// InitializeComponents.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			InitializeDictionaryHolder();
			InitializePositions();
		}

		/// <summary>
		/// Step i pairs the left event numbered i+1 with the right event numbered i, and step 0
		/// wraps to state5right. A MoveLeft from step 0 therefore sends state1left and lands on
		/// step 1, and a MoveRight from step 1 sends state1right and lands back on step 0, so each
		/// numbered left event is matched by the right event with the same number.
		/// </summary>
		private void InitializePositions()
		{ 
			_positions = new List<(Action left, Action right)>
			{
				( CarouselStates_State1left,CarouselStates_State5right ),
				( CarouselStates_State2left,CarouselStates_State1right ),
				( CarouselStates_State3left,CarouselStates_State2right ),
				( CarouselStates_State4left,CarouselStates_State3right ),
				( CarouselStates_State5left,CarouselStates_State4right ),

			};
		}
		private void InitializeDictionaryHolder()
		{
			IconsHolder = new Dictionary<CarouselPosition, ContainerNode>
			{
				{ CarouselPosition.Front, _iconHolder1 },
				{ CarouselPosition.FrontLeft, _iconHolder2 },
				{ CarouselPosition.FrontRight, _iconHolder3 },
				{ CarouselPosition.BackLeft, _iconHolder4 },
				{ CarouselPosition.BackRight, _iconHolder5 }
			};

			// Each move steps one entry through this list, so reordering it changes which holder
			// counts as current after a move.
			IconsList = new List<ContainerNode>()
			{
				_iconHolder1,
				_iconHolder2,
				_iconHolder4,
				_iconHolder5,
				_iconHolder3
			};
		}

		/// <summary>
		/// Signed step added to _currentPosition: Left advances to the next event pair and Right
		/// goes back one.
		/// </summary>
		private enum MoveDirection
		{
			Right= -1,
			Left= 1
		}
		public void MoveLeft()
		{
			_positions[_currentPosition].left.Invoke();			 
			// ItemsInCarousel is added before the modulo so the left operand is never negative; C#
			// % keeps the sign of its left operand, so (0 - 1) % 5 would give -1. From step 4, (5
			// + 4 + 1) % 5 = 0.
			_currentPosition = (ItemsInCarousel+_currentPosition+(int)MoveDirection.Left)% ItemsInCarousel;

			_frontIndex--;

			if ( _frontIndex < 0 )
			{
				_frontIndex = ItemsInCarousel-1;
			}
		}

		public void MoveRight()
		{
			_positions[_currentPosition].right.Invoke();
			// From step 0, (5 + 0 - 1) % 5 = 4, so the next MoveRight sends state4right.
			_currentPosition = (ItemsInCarousel+_currentPosition + (int)MoveDirection.Right) % ItemsInCarousel;

			_frontIndex++;

			if ( _frontIndex >= ItemsInCarousel)
			{
				_frontIndex = 0;
			}
		}

		public void SoundOn()
		{
			ScrollSound_TurnOn();
		}

		public void SoundOff()
		{
			ScrollSound_TurnOff();
		}

		public void ShowFtue()
		{
			CarouselStates_Ftue();
		}

		/// <summary>
		/// Completes when the carousel node raises the IntroAnimationEnd filter, or is canceled
		/// when the token fires; the token registration is disposed once the task ends either way.
		/// </summary>
		public Task ShowFtueIntroAsync( CancellationToken token )
		{
			var introEndedTcs = new TaskCompletionSource();
			var registration = token.Register(() => introEndedTcs.TrySetCanceled());
			introEndedTcs.Task.ContinueWith( _ => registration.Dispose() );
			{
				// The filter is attached before CarouselStates_Intro sends the event, so it is
				// already in place when the intro runs.
				_carouselStates
					.AddFilterOnce( "IntroAnimationEnd", () => introEndedTcs.TrySetResult() );
			}
			CarouselStates_Intro();
			return introEndedTcs.Task;
		}

		/// <summary>
		/// Only waits and sends no event: the task completes when something else makes the carousel
		/// node raise IconAnimation, or is canceled through the token.
		/// </summary>
		public Task IconAnimationEndedAsync( CancellationToken token )
		{
			var introEndedTcs = new TaskCompletionSource();
			var registration = token.Register(() => introEndedTcs.TrySetCanceled());
			introEndedTcs.Task.ContinueWith( _ => registration.Dispose() );
			{
				_carouselStates.AddFilterOnce( "IconAnimation", () => introEndedTcs.TrySetResult() );
			}
			return introEndedTcs.Task;
		}

		public void ShowIntro()
		{
			CarouselStates_Intro();
		}

		public void DisableScroll()
		{
			ScrollAreaStates_Empty();
		}

		public void EnableScroll()
		{
			ScrollAreaStates_Default();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Each helper below sends a single event name to one node's state machine; the names match
		/// the constants in States.
		/// </summary>
		public void CarouselStates_Ftue() => _carouselStates.StateMachine.SendEvent("ftue");

		public void CarouselStates_Intro() => _carouselStates.StateMachine.SendEvent("intro");

		public void CarouselStates_State1left() => _carouselStates.StateMachine.SendEvent("state1left");

		public void CarouselStates_State2left() => _carouselStates.StateMachine.SendEvent("state2left");

		public void CarouselStates_State3left() => _carouselStates.StateMachine.SendEvent("state3left");

		public void CarouselStates_State4left() => _carouselStates.StateMachine.SendEvent("state4left");

		public void CarouselStates_State5left() => _carouselStates.StateMachine.SendEvent("state5left");

		public void CarouselStates_State5right() => _carouselStates.StateMachine.SendEvent("state5right");

		public void CarouselStates_State4right() => _carouselStates.StateMachine.SendEvent("state4right");

		public void CarouselStates_State3right() => _carouselStates.StateMachine.SendEvent("state3right");

		public void CarouselStates_State2right() => _carouselStates.StateMachine.SendEvent("state2right");

		public void CarouselStates_State1right() => _carouselStates.StateMachine.SendEvent("state1right");

		public void ScrollAreaStates_Empty() => _scrollAreaStates.StateMachine.SendEvent("empty");

		public void ScrollAreaStates_Default() => _scrollAreaStates.StateMachine.SendEvent("default");

		public void ScrollSound_TurnOff() => _scrollSound.StateMachine.SendEvent("turnOff");

		public void ScrollSound_TurnOn() => _scrollSound.StateMachine.SendEvent("turnOn");

		#region _carouselStates
		/// <summary>
		/// The event names sent by the helpers above, as constants for code that needs the names as
		/// values.
		/// </summary>
		public static class States
		{

			public const string Ftue = "ftue";

			public const string Intro = "intro";

			public const string State1left = "state1left";

			public const string State2left = "state2left";

			public const string State3left = "state3left";

			public const string State4left = "state4left";

			public const string State5left = "state5left";

			public const string State5right = "state5right";

			public const string State4right = "state4right";

			public const string State3right = "state3right";

			public const string State2right = "state2right";

			public const string State1right = "state1right";

			public const string Empty = "empty";

			public const string Default = "default";

			public const string TurnOff = "turnOff";

			public const string TurnOn = "turnOn";


		}
		#endregion

		#endregion


		#region UiControl
		protected override void InitializeComponents()
		{
			// Controls
			_carouselStates = _sceneObject.FindById<ControlNode>( "carouselStates" );

			_iconHolder4 = _carouselStates.FindById<ContainerNode>( "iconHolder4" );
			_iconHolder5 = _carouselStates.FindById<ContainerNode>( "iconHolder5" );
			_iconHolder1 = _carouselStates.FindById<ContainerNode>( "iconHolder1" );
			_iconHolder2 = _carouselStates.FindById<ContainerNode>( "iconHolder2" );
			_iconHolder3 = _carouselStates.FindById<ContainerNode>( "iconHolder3" );
			_ftueHolder = _carouselStates.FindById<ContainerNode>( "ftueHolder" );
			_scrollAreaStates = _carouselStates.FindById<ControlNode>( "scrollAreaStates" );
			_scrollSound = _carouselStates.FindById<ControlNode>( "scrollSound" );
			// Looked up under scrollAreaStates rather than the carousel node, so _scrollAreaStates
			// must be assigned first.
			_scrollArea = _scrollAreaStates.FindById<WidgetNode>( "scrollArea" );

			base.InitializeComponents();
		}
		#endregion
	}
}
