/*
 * Drives a scrolling crafting page built around a truck. InitializeComponents finds the nested
 * controls of the truck. SetData picks the look of the truck by its key and whether its window is
 * open. The async methods play truck and window animations. Horizontal swipes on the swipe area
 * come out as NavigationSwiped with -1 or +1. The look is only a set of state machine events: each
 * one-line method sends one fixed string to the state machine of one control, so every visual
 * change goes through those machines. OnInitialize subscribes the swipe handler and Dispose
 * removes it, and both rely on the fields InitializeComponents has set.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Fsm;
using Monosyne.Components;
using Monosyne.Core;
using Monosyne.Nodes;
using Monosyne.Input;
using Monosyne.Core.EntityComponents;
using Monosyne.Rendering;
using Monosyne.Performance;
using Monosyne.Unity;
using Monosyne.Scene.V3.Behaviours;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.BitmapText;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using Monosyne.Utils.Anim;
using Monosyne.Debug;
using Monosyne.Sound;
using Slots;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common.Scene;
using TelmeRia.Core;
using XLog;
using Core.Events;
using XLog;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Nodes;
using Monosyne.Performance;
using Monosyne.Rendering;
using Monosyne.Scene.V3.Behaviours;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Sprite;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sound;
using Monosyne.Tools;
using Monosyne.Unity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Monosyne.Scene.V3.BitmapText;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Crafting 
{	[SceneResource("Crafting/MainPage/pageContent.object")]		public class CraftingMainPageScrollingUiControl : UiControl
	{
		/// <summary>
		/// Event names that the page's state machines receive. Several go to more than one control:
		/// "american" is sent to disk, cap, body type, open window, curtain and close type, and
		/// "open" to both the window and the crafting frame. The one-line methods below spell these
		/// strings out instead of using the constants, so editing a constant here does not change
		/// what they send.
		/// </summary>
		public static class States
		{
			public const string Static = "static";
			public const string Forward = "forward";
			public const string Backward = "backward";
			public const string American = "american";
			public const string Mexican = "mexican";
			public const string Mediterranean = "mediterranean";
			public const string Italian = "italian";
			public const string Indian = "indian";
			public const string Japanese = "japanese";
			public const string French = "french";
			public const string Desserts = "desserts";
			public const string Sandwiches = "sandwiches";
			public const string HotDesserts = "hotDesserts";
			public const string Soups = "soups";
			public const string Stews = "stews";
			public const string EmptyNeonMenu = "emptyNeonMenu";
			public const string ShowNeonMenu = "showNeonMenu";
			public const string StaticNeonMenu = "staticNeonMenu";
			public const string OutroNeonMenu = "outroNeonMenu";
			public const string Open = "open";
			public const string Closed1 = "closed1";
			public const string Closed2 = "closed2";
			public const string Closed3 = "closed3";
			public const string Closed = "closed";
			public const string Opened = "opened";
			public const string Empty = "empty";
			public const string BlackBoardAmerican = "blackBoard_american";
			public const string BlackBoardJapanese = "blackBoard_japanese";
			public const string BlackBoardMexican = "blackBoard_mexican";
			public const string BlackBoardDesserts = "blackBoard_desserts";
		}


		/// <summary>
		/// Each field is found by id in InitializeComponents, and the nesting there decides its
		/// parent. For example, _disk and _cap lie under the inner wheels container, and _swipeArea
		/// lies under the body type control.
		/// </summary>
		protected ControlNode 		_truckItem;
		protected ControlNode 		_truck;
		protected ContainerNode 		_wheels;
		protected ContainerNode 		_truck_body;
		/// <summary>
		/// The second container with the id "wheels", looked up from inside the first one.
		/// </summary>
		protected ContainerNode 		_wheelswheels;
		protected ControlNode 		_truck_body_type;
		protected ControlNode 		_windowOpenStates;
		protected ControlNode 		_disk;
		protected ControlNode 		_cap;
		protected ControlNode 		_neonStatesMenu;
		protected ControlNode 		_craftingFrameStates;
		/// <summary>
		/// Source of NavigationSwiped. OnInitialize subscribes to its touches and Dispose
		/// unsubscribes.
		/// </summary>
		protected WidgetNode 		_swipeArea;
		protected ContainerNode 		_window_opening;
		/// <summary>
		/// Handed out as ItemsPlaceholder. It is found inside the crafting frame control.
		/// </summary>
		protected LinearLayoutGroupNode 		_craftingContainer;
		protected ControlNode 		_window_open;
		protected ControlNode 		_curtain;
		protected ControlNode 		_window_close_type;
		protected ControlNode 		_boardStates;
		public CraftingMainPageScrollingUiControl( AbstractNode rootNode ) : base( rootNode ) {  }
		#region Implemented Abstract Methods

		/// <summary>
		/// The layout group inside the crafting frame, exposed so that callers can place items in
		/// it.
		/// </summary>
		public LinearLayoutGroupNode ItemsPlaceholder => _craftingContainer;
		/// <summary>
		/// Carries a signed step: -1 for a swipe to the right and +1 for a swipe to the left.
		/// </summary>
		public event Action<int> NavigationSwiped;
		protected override void  OnInitialize()
		{
			// The swipe handler is added after base initialization. Dispose removes the same
			// handler.
			base.OnInitialize();
			_swipeArea.TouchEvent += OnNavigationSwipe;
		}

		private void OnNavigationSwipe( AbstractNode sceneObject, Monosyne.Events.AbstractTouchEvent touch )
		{
			// Any touch that is not a swipe is ignored.
			var swipeX = touch as Monosyne.Events.SwipeEvent;

			if( swipeX == null )
			{
				return;
			}

			// A right swipe gives -1 and a left swipe +1. Any other direction raises nothing.
			if( swipeX.Direction == SwipeDirection.Right )
			{
				NavigationSwiped?.Invoke( -1 );
			}

			if( swipeX.Direction == SwipeDirection.Left )
			{
				NavigationSwiped?.Invoke( 1 );
			}
		}

		public void SetData( bool isEnabled, int truckKey, int stageId )
		{
			// First pass, by truckKey: sets the body type, disk, cap and closed-window look, and
			// for some keys the board. Keys 1 and any unknown value both fall to the American
			// look, so truckKey 0 or 13 shows American. Keys 3, 4, 5 and 7 send no board event, so
			// the board keeps whatever state it had before.
			switch( truckKey )
			{
				case 2:
					TruckBodyType_Mexican();
					Disk_Mexican();
					Cap_Mexican();
				    WindowCloseType_Mexican();
					BoardStates_BlackBoardMexican();
					break;
				case 3:
					TruckBodyType_Mediterranean();
					Disk_Mediterranean();
					Cap_Mediterranean();
				    WindowCloseType_Mediterranean();
					break;
				case 4:
					TruckBodyType_Italian();
					Disk_Italian();
					Cap_Italian();
				    WindowCloseType_Italian();
					break;
				case 5:
					TruckBodyType_Indian();
					Disk_Indian();
					Cap_Indian();
				    WindowCloseType_Indian();
					break;
				case 6:
					TruckBodyType_Japanese();
					Disk_Japanese();
					Cap_Japanese();
				    WindowCloseType_Japanese();
					BoardStates_BlackBoardJapanese();
					break;
				case 7:
					TruckBodyType_French();
					Disk_French();
					Cap_French();
				    WindowCloseType_French();
					break;
				case 8:
					TruckBodyType_Desserts();
					Disk_Desserts();
					Cap_Desserts();
				    WindowCloseType_Desserts();
					BoardStates_BlackBoardDesserts();
					break;
				case 9:
					TruckBodyType_Sandwiches();
					Disk_Sandwiches();
					Cap_Sandwiches();
				    WindowCloseType_Sandwiches();
					BoardStates_Sandwiches();
					break;
				case 10:
					TruckBodyType_Soups();
					Disk_Soups();
					Cap_Soups();
				    WindowCloseType_Soups();
					BoardStates_Soups(); // no black board as per the story
					break;
				case 11:
					TruckBodyType_Stews();
					Disk_Stews();
					Cap_Stews();
				    WindowCloseType_Stews();
					BoardStates_Stews(); // no black board as per the story
					break;
				case 12:
					TruckBodyType_HotDesserts();
					Disk_HotDesserts();
					Cap_HotDesserts();
				    WindowCloseType_HotDesserts();
					// Key 12 uses the hot desserts states for body, disk, cap and close type, but
					// the plain desserts board.
					BoardStates_Desserts(); // no black board as per the story
					break;
				case 1:
				default:
					TruckBodyType_American();
					Disk_American();
					Cap_American();
				    WindowCloseType_American();
					BoardStates_BlackBoardAmerican();
					break;
			}

			// Second pass: an enabled truck gets the opened window, the open crafting frame, and a
			// window and curtain matching the same truckKey, with the same fallback to American.
			if( isEnabled )
			{
				WindowOpenStates_Opened();
				CraftingFrameStates_Open();
				switch( truckKey )
				{
					case 2:
						WindowOpen_Mexican();
						Curtain_Mexican();
						break;
					case 3:
						WindowOpen_Mediterranean();
						Curtain_Mediterranean();
						break;
					case 4:
						WindowOpen_Italian();
						Curtain_Italian();
						break;
					case 5:
						WindowOpen_Indian();
						Curtain_Indian();
						break;
					case 6:
						WindowOpen_Japanese();
						Curtain_Japanese();
						break;
					case 7:
						WindowOpen_French();
						Curtain_French();
						break;
					case 8:
						WindowOpen_Desserts();
						Curtain_Desserts();
						break;
					case 9:
						WindowOpen_Sandwiches();
						Curtain_Sandwiches();
						break;
					case 10:
						WindowOpen_Soups();
						Curtain_Soups();
						break;
					case 11:
						WindowOpen_Stews();
						Curtain_Stews();
						break;
					case 12:
						WindowOpen_HotDesserts();
						Curtain_HotDesserts();
						break;
					case 1:
					default:
						WindowOpen_American();
						Curtain_American();
						break;
				}
			}
			else
			{
				// A disabled truck keeps its window closed.
				WindowOpenStates_Closed();
				// The closed frame is chosen by stageId, not truckKey: 3 gives closed2, 4 gives
				// closed3, and any other stage, such as 1 or 7, gives closed1.
				switch( stageId )	
				{
					case 3:
						CraftingFrameStates_Closed2();
						break;
					case 4:
						CraftingFrameStates_Closed3();
						break;
					default:
						CraftingFrameStates_Closed1();
						break;
				}		
			}
		}

		#endregion
		
		/// <summary>
		/// Sends "backward" or "forward" to the truck and returns the task that
		/// PostStateMachineEventAsync gives back, with disposeToken passed on to it. The strings
		/// equal States.Backward and States.Forward.
		/// </summary>
		public Task PlayTruckNavigationAsync( bool isBackward, CancellationToken disposeToken ) => 
			_truck.PostStateMachineEventAsync( isBackward ? "backward" : "forward", disposeToken );

		/// <summary>
		/// The window is set to closed first, without waiting, and only then does the forward move
		/// play, so that move starts with the window in its closed state.
		/// </summary>
		public Task PlayTruckIntroAsync( CancellationToken disposeToken )
		{
			WindowOpenStates_Closed();
			return PlayTruckNavigationAsync( false, disposeToken );
		}

		/// <summary>
		/// Sends "open" to the window control and returns the task to wait on.
		/// ShowStaticTruckWindow sets "opened" or "closed" without this path.
		/// </summary>
		public Task PlayTruckOpeningAnimationAsync( CancellationToken disposeToken ) =>
			_windowOpenStates.PostStateMachineEventAsync( "open", disposeToken );

		/// <summary>
		/// The same open or closed window choice as in SetData, leaving the frame, curtain and look
		/// of the truck as they are.
		/// </summary>
		public void ShowStaticTruckWindow( bool isEnabled )
		{
			if( isEnabled )
			{
				WindowOpenStates_Opened();
			}
			else
			{
				WindowOpenStates_Closed();
			}
		}

		/// <summary>
		/// Removes the swipe handler added in OnInitialize before the base dispose runs.
		/// </summary>
		protected override	void 	Dispose( bool disposing ) {
			_swipeArea.TouchEvent -= OnNavigationSwipe;
			base.Dispose( disposing );
		}

		/// <summary>
		/// Each one-line method from here on calls SendEvent on one control's state machine with
		/// one literal string and returns no task, unlike the async methods above.
		/// </summary>
		public			void	Truck_Static()	{ _truck.StateMachine.SendEvent( "static"	); }
		public			void	Truck_Forward()	{ _truck.StateMachine.SendEvent( "forward"	); }
		public			void	Truck_Backward()	{ _truck.StateMachine.SendEvent( "backward"	); }
		/// <summary>
		/// Disk, Cap, TruckBodyType, WindowOpen, Curtain and WindowCloseType each take the same
		/// twelve cuisine names, which SetData chooses by truck key.
		/// </summary>
		public			void	Disk_American()	{ _disk.StateMachine.SendEvent( "american"	); }
		public			void	Disk_Mexican()	{ _disk.StateMachine.SendEvent( "mexican"	); }
		public			void	Disk_Mediterranean()	{ _disk.StateMachine.SendEvent( "mediterranean"	); }
		public			void	Disk_Italian()	{ _disk.StateMachine.SendEvent( "italian"	); }
		public			void	Disk_Indian()	{ _disk.StateMachine.SendEvent( "indian"	); }
		public			void	Disk_Japanese()	{ _disk.StateMachine.SendEvent( "japanese"	); }
		public			void	Disk_French()	{ _disk.StateMachine.SendEvent( "french"	); }
		public			void	Disk_Desserts()	{ _disk.StateMachine.SendEvent( "desserts"	); }
		public			void	Disk_Sandwiches()	{ _disk.StateMachine.SendEvent( "sandwiches"	); }
		public			void	Disk_HotDesserts()	{ _disk.StateMachine.SendEvent( "hotDesserts"	); }
		public			void	Disk_Soups()	{ _disk.StateMachine.SendEvent( "soups"	); }
		public			void	Disk_Stews()	{ _disk.StateMachine.SendEvent( "stews"	); }
		public			void	Cap_American()	{ _cap.StateMachine.SendEvent( "american"	); }
		public			void	Cap_Mexican()	{ _cap.StateMachine.SendEvent( "mexican"	); }
		public			void	Cap_Mediterranean()	{ _cap.StateMachine.SendEvent( "mediterranean"	); }
		public			void	Cap_Italian()	{ _cap.StateMachine.SendEvent( "italian"	); }
		public			void	Cap_Indian()	{ _cap.StateMachine.SendEvent( "indian"	); }
		public			void	Cap_Japanese()	{ _cap.StateMachine.SendEvent( "japanese"	); }
		public			void	Cap_French()	{ _cap.StateMachine.SendEvent( "french"	); }
		public			void	Cap_Desserts()	{ _cap.StateMachine.SendEvent( "desserts"	); }
		public			void	Cap_Sandwiches()	{ _cap.StateMachine.SendEvent( "sandwiches"	); }
		public			void	Cap_HotDesserts()	{ _cap.StateMachine.SendEvent( "hotDesserts"	); }
		public			void	Cap_Soups()	{ _cap.StateMachine.SendEvent( "soups"	); }
		public			void	Cap_Stews()	{ _cap.StateMachine.SendEvent( "stews"	); }
		public			void	TruckBodyType_American()	{ _truck_body_type.StateMachine.SendEvent( "american"	); }
		public			void	TruckBodyType_Mexican()	{ _truck_body_type.StateMachine.SendEvent( "mexican"	); }
		public			void	TruckBodyType_Mediterranean()	{ _truck_body_type.StateMachine.SendEvent( "mediterranean"	); }
		public			void	TruckBodyType_Italian()	{ _truck_body_type.StateMachine.SendEvent( "italian"	); }
		public			void	TruckBodyType_Indian()	{ _truck_body_type.StateMachine.SendEvent( "indian"	); }
		public			void	TruckBodyType_Japanese()	{ _truck_body_type.StateMachine.SendEvent( "japanese"	); }
		public			void	TruckBodyType_French()	{ _truck_body_type.StateMachine.SendEvent( "french"	); }
		public			void	TruckBodyType_Desserts()	{ _truck_body_type.StateMachine.SendEvent( "desserts"	); }
		public			void	TruckBodyType_Sandwiches()	{ _truck_body_type.StateMachine.SendEvent( "sandwiches"	); }
		public			void	TruckBodyType_HotDesserts()	{ _truck_body_type.StateMachine.SendEvent( "hotDesserts"	); }
		public			void	TruckBodyType_Soups()	{ _truck_body_type.StateMachine.SendEvent( "soups"	); }
		public			void	TruckBodyType_Stews()	{ _truck_body_type.StateMachine.SendEvent( "stews"	); }
		/// <summary>
		/// The neon menu has four states of its own. They are set only through these four methods,
		/// which SetData does not call.
		/// </summary>
		public			void	NeonStatesMenu_EmptyNeonMenu()	{ _neonStatesMenu.StateMachine.SendEvent( "emptyNeonMenu"	); }
		public			void	NeonStatesMenu_ShowNeonMenu()	{ _neonStatesMenu.StateMachine.SendEvent( "showNeonMenu"	); }
		public			void	NeonStatesMenu_StaticNeonMenu()	{ _neonStatesMenu.StateMachine.SendEvent( "staticNeonMenu"	); }
		public			void	NeonStatesMenu_OutroNeonMenu()	{ _neonStatesMenu.StateMachine.SendEvent( "outroNeonMenu"	); }
		/// <summary>
		/// SetData sends "open" for an enabled truck and closed1, closed2 or closed3 by stage for a
		/// disabled one.
		/// </summary>
		public			void	CraftingFrameStates_Open()	{ _craftingFrameStates.StateMachine.SendEvent( "open"	); }
		public			void	CraftingFrameStates_Closed1()	{ _craftingFrameStates.StateMachine.SendEvent( "closed1"	); }
		public			void	CraftingFrameStates_Closed2()	{ _craftingFrameStates.StateMachine.SendEvent( "closed2"	); }
		public			void	CraftingFrameStates_Closed3()	{ _craftingFrameStates.StateMachine.SendEvent( "closed3"	); }
		/// <summary>
		/// These three drive the window container. "open" here is the same event that
		/// PlayTruckOpeningAnimationAsync sends, but without a task to wait on.
		/// </summary>
		public			void	WindowOpenStates_Closed()	{ _windowOpenStates.StateMachine.SendEvent( "closed"	); }
		public			void	WindowOpenStates_Open()	{ _windowOpenStates.StateMachine.SendEvent( "open"	); }
		public			void	WindowOpenStates_Opened()	{ _windowOpenStates.StateMachine.SendEvent( "opened"	); }
		public			void	WindowOpen_American()	{ _window_open.StateMachine.SendEvent( "american"	); }
		public			void	WindowOpen_Mexican()	{ _window_open.StateMachine.SendEvent( "mexican"	); }
		public			void	WindowOpen_Mediterranean()	{ _window_open.StateMachine.SendEvent( "mediterranean"	); }
		public			void	WindowOpen_Italian()	{ _window_open.StateMachine.SendEvent( "italian"	); }
		public			void	WindowOpen_Indian()	{ _window_open.StateMachine.SendEvent( "indian"	); }
		public			void	WindowOpen_Japanese()	{ _window_open.StateMachine.SendEvent( "japanese"	); }
		public			void	WindowOpen_French()	{ _window_open.StateMachine.SendEvent( "french"	); }
		public			void	WindowOpen_Desserts()	{ _window_open.StateMachine.SendEvent( "desserts"	); }
		public			void	WindowOpen_Sandwiches()	{ _window_open.StateMachine.SendEvent( "sandwiches"	); }
		public			void	WindowOpen_HotDesserts()	{ _window_open.StateMachine.SendEvent( "hotDesserts"	); }
		public			void	WindowOpen_Soups()	{ _window_open.StateMachine.SendEvent( "soups"	); }
		public			void	WindowOpen_Stews()	{ _window_open.StateMachine.SendEvent( "stews"	); }
		public			void	Curtain_American()	{ _curtain.StateMachine.SendEvent( "american"	); }
		public			void	Curtain_Mexican()	{ _curtain.StateMachine.SendEvent( "mexican"	); }
		public			void	Curtain_Mediterranean()	{ _curtain.StateMachine.SendEvent( "mediterranean"	); }
		public			void	Curtain_Italian()	{ _curtain.StateMachine.SendEvent( "italian"	); }
		public			void	Curtain_Indian()	{ _curtain.StateMachine.SendEvent( "indian"	); }
		public			void	Curtain_Japanese()	{ _curtain.StateMachine.SendEvent( "japanese"	); }
		public			void	Curtain_French()	{ _curtain.StateMachine.SendEvent( "french"	); }
		public			void	Curtain_Desserts()	{ _curtain.StateMachine.SendEvent( "desserts"	); }
		public			void	Curtain_Sandwiches()	{ _curtain.StateMachine.SendEvent( "sandwiches"	); }
		public			void	Curtain_HotDesserts()	{ _curtain.StateMachine.SendEvent( "hotDesserts"	); }
		public			void	Curtain_Soups()	{ _curtain.StateMachine.SendEvent( "soups"	); }
		public			void	Curtain_Stews()	{ _curtain.StateMachine.SendEvent( "stews"	); }
		public			void	WindowCloseType_American()	{ _window_close_type.StateMachine.SendEvent( "american"	); }
		public			void	WindowCloseType_Mexican()	{ _window_close_type.StateMachine.SendEvent( "mexican"	); }
		public			void	WindowCloseType_Mediterranean()	{ _window_close_type.StateMachine.SendEvent( "mediterranean"	); }
		public			void	WindowCloseType_Italian()	{ _window_close_type.StateMachine.SendEvent( "italian"	); }
		public			void	WindowCloseType_Indian()	{ _window_close_type.StateMachine.SendEvent( "indian"	); }
		public			void	WindowCloseType_Japanese()	{ _window_close_type.StateMachine.SendEvent( "japanese"	); }
		public			void	WindowCloseType_French()	{ _window_close_type.StateMachine.SendEvent( "french"	); }
		public			void	WindowCloseType_Desserts()	{ _window_close_type.StateMachine.SendEvent( "desserts"	); }
		public			void	WindowCloseType_Sandwiches()	{ _window_close_type.StateMachine.SendEvent( "sandwiches"	); }
		public			void	WindowCloseType_HotDesserts()	{ _window_close_type.StateMachine.SendEvent( "hotDesserts"	); }
		public			void	WindowCloseType_Soups()	{ _window_close_type.StateMachine.SendEvent( "soups"	); }
		public			void	WindowCloseType_Stews()	{ _window_close_type.StateMachine.SendEvent( "stews"	); }
		/// <summary>
		/// The board events do not follow the twelve cuisines. There are four plain names, four
		/// black-board names and empty. SetData never sends empty, or any board event for keys 3,
		/// 4, 5 and 7.
		/// </summary>
		public			void	BoardStates_Empty()	{ _boardStates.StateMachine.SendEvent( "empty"	); }
		public			void	BoardStates_Sandwiches()	{ _boardStates.StateMachine.SendEvent( "sandwiches"	); }
		public			void	BoardStates_Stews()	{ _boardStates.StateMachine.SendEvent( "stews"	); }
		public			void	BoardStates_Soups()	{ _boardStates.StateMachine.SendEvent( "soups"	); }
		public			void	BoardStates_Desserts()	{ _boardStates.StateMachine.SendEvent( "desserts"	); }
		public			void	BoardStates_BlackBoardAmerican()	{ _boardStates.StateMachine.SendEvent( "blackBoard_american"	); }
		public			void	BoardStates_BlackBoardJapanese()	{ _boardStates.StateMachine.SendEvent( "blackBoard_japanese"	); }
		public			void	BoardStates_BlackBoardMexican()	{ _boardStates.StateMachine.SendEvent( "blackBoard_mexican"	); }
		public			void	BoardStates_BlackBoardDesserts()	{ _boardStates.StateMachine.SendEvent( "blackBoard_desserts"	); }

		/// <summary>
		/// Each lookup searches from a node found on an earlier line, so the order of these lines
		/// matters. Moving a line above its parent's lookup would search from a null field. The
		/// base call comes last, after all fields are set.
		/// </summary>
		protected override	void 	InitializeComponents()
		{
			_truckItem = _sceneObject.FindById<ControlNode>("truckItem");
			_truck = _truckItem.FindById<ControlNode>("truck"	);
			_wheels = _truck.FindById<ContainerNode>("wheels"	);
			_truck_body = _truck.FindById<ContainerNode>("truck_body"	);
			// The search starts from _wheels, which has the same id "wheels" as the node looked up
			// here.
			_wheelswheels = _wheels.FindById<ContainerNode>("wheels"	);
			_truck_body_type = _truck_body.FindById<ControlNode>("truck_body_type"	);
			_windowOpenStates = _truck_body.FindById<ControlNode>("windowOpenStates"	);
			_disk = _wheelswheels.FindById<ControlNode>("disk"	);
			_cap = _wheelswheels.FindById<ControlNode>("cap"	);
			_neonStatesMenu = _truck_body_type.FindById<ControlNode>("neonStatesMenu"	);
			_craftingFrameStates = _truck_body_type.FindById<ControlNode>("craftingFrameStates"	);
			// The swipe area lies inside the body type control, so touches on that region are what
			// feed NavigationSwiped.
			_swipeArea = _truck_body_type.FindById<WidgetNode>("swipeArea"	);
			_window_opening = _windowOpenStates.FindById<ContainerNode>("window_opening"	);
			// The layout group handed out through ItemsPlaceholder, found inside the crafting
			// frame control.
			_craftingContainer = _craftingFrameStates.FindById<LinearLayoutGroupNode>("craftingContainer"	);
			_window_open = _window_opening.FindById<ControlNode>("window_open"	);
			_curtain = _window_opening.FindById<ControlNode>("curtain"	);
			_window_close_type = _window_opening.FindById<ControlNode>("window_close_type"	);
			_boardStates = _window_opening.FindById<ControlNode>("boardStates"	);
			base.InitializeComponents();
		}
	}
} 
