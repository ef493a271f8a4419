/*
 * Drives the sticky area on the crafting main page through the state machine on its stickyStates
 * node. InitializeComponents resolves the nodes by id. After that, callers can write a countdown
 * into the timer text, fill the exposed item holder, and move stickyStates between empty, intro,
 * introFade, static and outro. The synchronous helpers only send an event. The two async methods
 * await the posted event and swallow cancellation from the dispose token, so disposing the page
 * mid-animation ends the task quietly instead of faulting.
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
{	[SceneResource("Crafting/MainPage/stickyArea.object")]		public class CraftingMainPageStickyUiControl : UiControl
	{
		/// <summary>
		/// Event names the stickyStates machine accepts. The StickyStates_ helpers below send the
		/// same strings as literals, so renaming one means editing both places.
		/// </summary>
		public static class States
		{
			public const string Empty = "empty";
			public const string Intro = "intro";
			public const string Static = "static";
			public const string Outro = "outro";
			public const string IntroFade = "introFade";
		}


		protected ControlNode 		_stickyStates;
		protected ContainerNode 		_specialPlace;
		protected BoundsLayoutElementNode 		_special_board;
		protected LinearLayoutGroupNode 		_specialItemHolder;
		protected MultilineBitmapTextNode 		_timer;
		public CraftingMainPageStickyUiControl( AbstractNode rootNode ) : base( rootNode ) {  }
		#region Implemented Abstract Methods

		#endregion
		public LinearLayoutGroupNode SpecialItemPlaceholder => _specialItemHolder;
		public void SetSpecialCountdown( string countDown )
		{
				// The string is shown exactly as given, with no formatting. _timer is only set
				// once InitializeComponents has run.
				_timer.TextRenderer.Text = countDown;
		
		}
		
		internal void SetStaticAnimation()
		{
			StickyStates_Static();
		}

		internal async Task PlayIntroAnimationAsync( bool playAnimation, bool isFadedEntrance, CancellationToken disposeToken )
		{
			try
			{
				// playAnimation takes priority over isFadedEntrance: (true, any) gives intro,
				// (false, true) gives introFade, and (false, false) gives static with no entrance
				// animation.
				var stateToSet = playAnimation ? States.Intro : isFadedEntrance ? States.IntroFade : States.Static;
				await _stickyStates.PostStateMachineEventAsync(stateToSet, disposeToken);				
			}
			catch( OperationCanceledException ) {}
		}

		internal async Task PlayOutroAnimationAsync( bool goToCraft, CancellationToken disposeToken )
		{
			try
			{
				// When goToCraft is false nothing is posted, the task completes at once and the
				// area stays in its current state.
				if( goToCraft )
				{
					await _stickyStates.PostStateMachineEventAsync(States.Outro, disposeToken);
				}
			}
			catch( OperationCanceledException ) {}
		}

		/// <summary>
		/// These send the event and return without waiting for the transition, unlike the awaited
		/// PostStateMachineEventAsync calls above.
		/// </summary>
		public			void	StickyStates_Empty()	{ _stickyStates.StateMachine.SendEvent( "empty"	); }
		public			void	StickyStates_Intro()	{ _stickyStates.StateMachine.SendEvent( "intro"	); }
		public			void	StickyStates_Static()	{ _stickyStates.StateMachine.SendEvent( "static"	); }
		public			void	StickyStates_Outro()	{ _stickyStates.StateMachine.SendEvent( "outro"	); }
		public			void	StickyStates_IntroFade()	{ _stickyStates.StateMachine.SendEvent( "introFade"	); }
		protected override	void 	InitializeComponents()
		{
			// Each lookup searches inside the node found on the line before it, so the order
			// follows the scene's nesting and cannot be shuffled.
			_stickyStates = _sceneObject.FindById<ControlNode>("stickyStates"	);
			_specialPlace = _stickyStates.FindById<ContainerNode>("specialPlace"	);
			_special_board = _specialPlace.FindById<BoundsLayoutElementNode>("special_board"	);
			_specialItemHolder = _special_board.FindById<LinearLayoutGroupNode>("specialItemHolder"	);
			_timer = _special_board.FindById<MultilineBitmapTextNode>("timer"	);
			base.InitializeComponents();
		}
	}
} 
