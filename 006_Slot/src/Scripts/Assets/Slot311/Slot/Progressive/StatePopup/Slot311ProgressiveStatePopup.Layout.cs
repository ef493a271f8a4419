/*
 * Binds a popup layout to the nodes of its loaded scene object and gives typed access to their
 * state machines. InitializeComponents looks up each node by id and stores it in a protected
 * field. Some nodes are found at the scene root and others inside a parent node that was found
 * earlier. The four public events pass subscriptions straight to button Clicked events. The
 * wrapper methods send a fixed event string to one node's state machine, either at once through
 * SendEvent or as an awaitable post with a cancellation token. The events and wrappers read fields
 * that stay null until InitializeComponents has run.
 */
using System;
using System.Threading;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Slots.Common.Scene.Resources;
using Slots.Common.Helpers;
using Monosyne.Renderers;
using Monosyne.Fsm;
using Monosyne.Ext;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup
{
	[SceneResource("game311/slot/progress_map/scene.object", AsyncStates.LoadFromResources)]
	public partial class Slot311ProgressiveStatePopup : PopupV3Layout<Unit>
	{
		/// <summary>
		/// Names of the state machine events this layout uses. Each value equals a string literal
		/// passed by the wrapper methods below, so renaming a state in the scene means changing
		/// both the constant and the matching literal. Item nodes take default, progress, fill,
		/// full and win. Buttons take up. The tooltip takes default, show, hide and empty. The
		/// entrance and sound nodes use the anim and play names and off.
		/// </summary>
		public static class States
		{
			public const string Default = "default";
			public const string Progress = "progress";
			public const string Fill = "fill";
			public const string Full = "full";
			public const string Win = "win";
			public const string Up = "up";
			public const string Show = "show";
			public const string Hide = "hide";
			public const string Empty = "empty";
			public const string Anim2 = "anim2";
			public const string Anim = "anim";
			public const string AnimRepeat = "anim_repeat";
			public const string Anim2Repeat = "anim2_repeat";
			public const string Play2 = "play_2";
			public const string Play3 = "play_3";
			public const string Off = "off";
			public const string Play1 = "play_1";
		}

		/// <summary>
		/// Nine item nodes with ids item_0 to item_8. The fields are declared out of numeric order,
		/// but each one is looked up and used by its own name, so the order has no effect. Each
		/// item has its own watermark text child and its own set of five event wrappers.
		/// </summary>
		protected ControlNode _item_0;
		protected ControlNode _item_1;
		protected ControlNode _item_2;
		protected ControlNode _item_3;
		protected ControlNode _item_4;
		protected ControlNode _item_8;
		protected ControlNode _item_5;
		protected ControlNode _item_7;
		protected ControlNode _item_6;
		/// <summary>
		/// The Clicked event of this button receives every handler added through BackToGame;
		/// _info_button and _x_button do the same for InfoButtonPressed and ClosePressed.
		/// </summary>
		protected ButtonNode _back_button;
		/// <summary>
		/// SetupFields writes the pick count into _pick_text and the multiplier with an x suffix
		/// into _multi_text.
		/// </summary>
		protected BitmapTextNode _pick_text;
		protected BitmapTextNode _multi_text;
		protected ButtonNode _info_button;
		protected ButtonNode _x_button;
		/// <summary>
		/// _tooltip must be found before _back_button_tooltip, because that button is searched for
		/// inside the tooltip node rather than from the scene root.
		/// </summary>
		protected ControlNode _tooltip;
		/// <summary>
		/// Entrance animation node. _root, the numbered skinner nodes and the four mesh nodes are
		/// all searched for inside it, so it has to be assigned before them.
		/// </summary>
		protected ControlNode _enter_to_pyramide;
		protected ControlNode _enter_to_pyramide_fake_sm;
		/// <summary>
		/// These nodes only receive play and off events through the wrappers below.
		/// </summary>
		protected ControlNode _sounds_puzzle_states;
		protected ControlNode _open_sounds_puzzle_states;
		protected ButtonNode _back_button_tooltip;
		protected ContainerNode _root;
		/// <summary>
		/// Skinner nodes with ids "1" to "9", each searched for under _enter_to_pyramide.
		/// </summary>
		protected TexturedSkinnerNode _1;
		protected TexturedSkinnerNode _2;
		protected TexturedSkinnerNode _3;
		protected TexturedSkinnerNode _4;
		protected TexturedSkinnerNode _5;
		protected TexturedSkinnerNode _6;
		protected TexturedSkinnerNode _7;
		protected TexturedSkinnerNode _8;
		protected TexturedSkinnerNode _9;
		/// <summary>
		/// Mesh nodes whiteness, shine_1, shine_0 and glow, also searched for under
		/// _enter_to_pyramide.
		/// </summary>
		protected TexturedMeshNode _whiteness;
		protected TexturedMeshNode _shine_1;
		protected TexturedMeshNode _shine_0;
		protected TexturedMeshNode _glow;
		/// <summary>
		/// One watermark text per item. Every item uses the same id, "watermark_text", so each
		/// lookup is scoped to its own item node to get that item's child.
		/// </summary>
		protected BitmapTextNode _item_0watermark_text;
		protected BitmapTextNode _item_1watermark_text;
		protected BitmapTextNode _item_2watermark_text;
		protected BitmapTextNode _item_3watermark_text;
		protected BitmapTextNode _item_4watermark_text;
		protected BitmapTextNode _item_8watermark_text;
		protected BitmapTextNode _item_5watermark_text;
		protected BitmapTextNode _item_7watermark_text;
		protected BitmapTextNode _item_6watermark_text;
		/// <summary>
		/// Rig nodes of the pyramid. _pyramid_scale, the bone nodes and _01 are children of _root.
		/// The four pyramid front and back nodes are children of _pyramid_scale, so they are looked
		/// up in the order _root, _pyramid_scale, then those four.
		/// </summary>
		protected ContainerNode _pyramid_scale;
		protected ContainerNode _back_bone;
		protected ContainerNode _shine_bone_1;
		protected ContainerNode _shine_bone_0;
		protected ContainerNode _glow_bone;
		protected ContainerNode _01;
		protected ContainerNode _pyramid_front;
		protected ContainerNode _pyramid_back;
		protected ContainerNode _pyramid_back_skin;
		protected ContainerNode _pyramid_front_skin;

		/// <summary>
		/// Keeps no handler list of its own; add and remove act directly on _back_button.Clicked.
		/// The field is read at the moment of subscribing, so subscribing needs
		/// InitializeComponents to have assigned the button first, or the access throws on a null
		/// field.
		/// </summary>
		public event Action BackToGame
		{
			add
			{
				_back_button.Clicked += value;
			}
			remove
			{
				_back_button.Clicked -= value;
			}
		}

		/// <summary>
		/// Forwards to _x_button.Clicked and needs the same order as BackToGame: subscribe only
		/// after the lookups have run.
		/// </summary>
		public event Action ClosePressed
		{
			add
			{
				_x_button.Clicked += value;
			}
			remove
			{
				_x_button.Clicked -= value;
			}
		}

		/// <summary>
		/// Forwards to _info_button.Clicked and needs the same subscribe-after-lookup order.
		/// </summary>
		public event Action InfoButtonPressed
		{
			add
			{
				_info_button.Clicked += value;
			}
			remove
			{
				_info_button.Clicked -= value;
			}
		}

		/// <summary>
		/// Forwards to the button inside the tooltip node. It needs both _tooltip and its child to
		/// have been found, which InitializeComponents does in that order.
		/// </summary>
		public event Action CloseTooltip
		{
			add
			{
				_back_button_tooltip.Clicked += value;
			}
			remove
			{
				_back_button_tooltip.Clicked -= value;
			}
		}

		/// <summary>
		/// Hands the scene node to the base layout. No node lookups happen here; they all happen in
		/// InitializeComponents.
		/// </summary>
		public Slot311ProgressiveStatePopup(ContainerNode node) : base(node)
		{
		}

		/// <summary>
		/// Immediate wrappers. Each sends one event string to one node's StateMachine through
		/// SendEvent and returns void, so the caller gets no handle on when the resulting state
		/// change finishes. Every item has default, progress, fill, full and win.
		/// </summary>
		public void Item0_Default() => _item_0.StateMachine.SendEvent("default");
		public void Item0_Progress() => _item_0.StateMachine.SendEvent("progress");
		public void Item0_Fill() => _item_0.StateMachine.SendEvent("fill");
		public void Item0_Full() => _item_0.StateMachine.SendEvent("full");
		public void Item0_Win() => _item_0.StateMachine.SendEvent("win");
		public void Item1_Default() => _item_1.StateMachine.SendEvent("default");
		public void Item1_Progress() => _item_1.StateMachine.SendEvent("progress");
		public void Item1_Fill() => _item_1.StateMachine.SendEvent("fill");
		public void Item1_Full() => _item_1.StateMachine.SendEvent("full");
		public void Item1_Win() => _item_1.StateMachine.SendEvent("win");
		public void Item2_Default() => _item_2.StateMachine.SendEvent("default");
		public void Item2_Progress() => _item_2.StateMachine.SendEvent("progress");
		public void Item2_Fill() => _item_2.StateMachine.SendEvent("fill");
		public void Item2_Full() => _item_2.StateMachine.SendEvent("full");
		public void Item2_Win() => _item_2.StateMachine.SendEvent("win");
		public void Item3_Default() => _item_3.StateMachine.SendEvent("default");
		public void Item3_Progress() => _item_3.StateMachine.SendEvent("progress");
		public void Item3_Fill() => _item_3.StateMachine.SendEvent("fill");
		public void Item3_Full() => _item_3.StateMachine.SendEvent("full");
		public void Item3_Win() => _item_3.StateMachine.SendEvent("win");
		public void Item4_Default() => _item_4.StateMachine.SendEvent("default");
		public void Item4_Progress() => _item_4.StateMachine.SendEvent("progress");
		public void Item4_Fill() => _item_4.StateMachine.SendEvent("fill");
		public void Item4_Full() => _item_4.StateMachine.SendEvent("full");
		public void Item4_Win() => _item_4.StateMachine.SendEvent("win");
		public void Item8_Default() => _item_8.StateMachine.SendEvent("default");
		public void Item8_Progress() => _item_8.StateMachine.SendEvent("progress");
		public void Item8_Fill() => _item_8.StateMachine.SendEvent("fill");
		public void Item8_Full() => _item_8.StateMachine.SendEvent("full");
		public void Item8_Win() => _item_8.StateMachine.SendEvent("win");
		public void Item5_Default() => _item_5.StateMachine.SendEvent("default");
		public void Item5_Progress() => _item_5.StateMachine.SendEvent("progress");
		public void Item5_Fill() => _item_5.StateMachine.SendEvent("fill");
		public void Item5_Full() => _item_5.StateMachine.SendEvent("full");
		public void Item5_Win() => _item_5.StateMachine.SendEvent("win");
		public void Item7_Default() => _item_7.StateMachine.SendEvent("default");
		public void Item7_Progress() => _item_7.StateMachine.SendEvent("progress");
		public void Item7_Fill() => _item_7.StateMachine.SendEvent("fill");
		public void Item7_Full() => _item_7.StateMachine.SendEvent("full");
		public void Item7_Win() => _item_7.StateMachine.SendEvent("win");
		public void Item6_Default() => _item_6.StateMachine.SendEvent("default");
		public void Item6_Progress() => _item_6.StateMachine.SendEvent("progress");
		public void Item6_Fill() => _item_6.StateMachine.SendEvent("fill");
		public void Item6_Full() => _item_6.StateMachine.SendEvent("full");
		public void Item6_Win() => _item_6.StateMachine.SendEvent("win");
		/// <summary>
		/// Buttons expose only the up event.
		/// </summary>
		public void BackButton_Up() => _back_button.StateMachine.SendEvent("up");
		public void InfoButton_Up() => _info_button.StateMachine.SendEvent("up");
		public void XButton_Up() => _x_button.StateMachine.SendEvent("up");
		/// <summary>
		/// The tooltip has four immediate events. Only show and hide also have awaitable forms
		/// below.
		/// </summary>
		public void Tooltip_Default() => _tooltip.StateMachine.SendEvent("default");
		public void Tooltip_Show() => _tooltip.StateMachine.SendEvent("show");
		public void Tooltip_Hide() => _tooltip.StateMachine.SendEvent("hide");
		public void Tooltip_Empty() => _tooltip.StateMachine.SendEvent("empty");
		public void BackButtonTooltip_Up() => _back_button_tooltip.StateMachine.SendEvent("up");
		/// <summary>
		/// The entrance node has default, two animations and their repeat variants. The fake_sm
		/// node shares the anim and anim2 names but has no default or repeat wrappers.
		/// </summary>
		public void EnterToPyramide_Default() => _enter_to_pyramide.StateMachine.SendEvent("default");
		public void EnterToPyramide_Anim2() => _enter_to_pyramide.StateMachine.SendEvent("anim2");
		public void EnterToPyramide_Anim() => _enter_to_pyramide.StateMachine.SendEvent("anim");
		public void EnterToPyramide_AnimRepeat() => _enter_to_pyramide.StateMachine.SendEvent("anim_repeat");
		public void EnterToPyramide_Anim2Repeat() => _enter_to_pyramide.StateMachine.SendEvent("anim2_repeat");
		public void EnterToPyramideFakeSm_Anim2() => _enter_to_pyramide_fake_sm.StateMachine.SendEvent("anim2");
		public void EnterToPyramideFakeSm_Anim() => _enter_to_pyramide_fake_sm.StateMachine.SendEvent("anim");
		/// <summary>
		/// Sound state nodes take play_2, play_3 and off; the open sound node takes play_1 and off.
		/// </summary>
		public void SoundsPuzzleStates_Play2() => _sounds_puzzle_states.StateMachine.SendEvent("play_2");
		public void SoundsPuzzleStates_Play3() => _sounds_puzzle_states.StateMachine.SendEvent("play_3");
		public void SoundsPuzzleStates_Off() => _sounds_puzzle_states.StateMachine.SendEvent("off");
		public void OpenSoundsPuzzleStates_Play1() => _open_sounds_puzzle_states.StateMachine.SendEvent("play_1");
		public void OpenSoundsPuzzleStates_Off() => _open_sounds_puzzle_states.StateMachine.SendEvent("off");

		/// <summary>
		/// Awaitable wrappers. Each returns the Task from PostStateMachineEventAsync on the node,
		/// with the given event and token. The default token means the caller adds no cancellation.
		/// Only the item events and four others have awaitable forms, so any other event can only
		/// be sent through an immediate wrapper.
		/// </summary>
		public Task Item0_Default_Async(CancellationToken token = default) => _item_0.PostStateMachineEventAsync("default", token);
		public Task Item0_Progress_Async(CancellationToken token = default) => _item_0.PostStateMachineEventAsync("progress", token);
		public Task Item0_Fill_Async(CancellationToken token = default) => _item_0.PostStateMachineEventAsync("fill", token);
		public Task Item0_Full_Async(CancellationToken token = default) => _item_0.PostStateMachineEventAsync("full", token);
		public Task Item0_Win_Async(CancellationToken token = default) => _item_0.PostStateMachineEventAsync("win", token);
		public Task Item1_Default_Async(CancellationToken token = default) => _item_1.PostStateMachineEventAsync("default", token);
		public Task Item1_Progress_Async(CancellationToken token = default) => _item_1.PostStateMachineEventAsync("progress", token);
		public Task Item1_Fill_Async(CancellationToken token = default) => _item_1.PostStateMachineEventAsync("fill", token);
		public Task Item1_Full_Async(CancellationToken token = default) => _item_1.PostStateMachineEventAsync("full", token);
		public Task Item1_Win_Async(CancellationToken token = default) => _item_1.PostStateMachineEventAsync("win", token);
		public Task Item2_Default_Async(CancellationToken token = default) => _item_2.PostStateMachineEventAsync("default", token);
		public Task Item2_Progress_Async(CancellationToken token = default) => _item_2.PostStateMachineEventAsync("progress", token);
		public Task Item2_Fill_Async(CancellationToken token = default) => _item_2.PostStateMachineEventAsync("fill", token);
		public Task Item2_Full_Async(CancellationToken token = default) => _item_2.PostStateMachineEventAsync("full", token);
		public Task Item2_Win_Async(CancellationToken token = default) => _item_2.PostStateMachineEventAsync("win", token);
		public Task Item3_Default_Async(CancellationToken token = default) => _item_3.PostStateMachineEventAsync("default", token);
		public Task Item3_Progress_Async(CancellationToken token = default) => _item_3.PostStateMachineEventAsync("progress", token);
		public Task Item3_Fill_Async(CancellationToken token = default) => _item_3.PostStateMachineEventAsync("fill", token);
		public Task Item3_Full_Async(CancellationToken token = default) => _item_3.PostStateMachineEventAsync("full", token);
		public Task Item3_Win_Async(CancellationToken token = default) => _item_3.PostStateMachineEventAsync("win", token);
		public Task Item4_Default_Async(CancellationToken token = default) => _item_4.PostStateMachineEventAsync("default", token);
		public Task Item4_Progress_Async(CancellationToken token = default) => _item_4.PostStateMachineEventAsync("progress", token);
		public Task Item4_Fill_Async(CancellationToken token = default) => _item_4.PostStateMachineEventAsync("fill", token);
		public Task Item4_Full_Async(CancellationToken token = default) => _item_4.PostStateMachineEventAsync("full", token);
		public Task Item4_Win_Async(CancellationToken token = default) => _item_4.PostStateMachineEventAsync("win", token);
		public Task Item8_Default_Async(CancellationToken token = default) => _item_8.PostStateMachineEventAsync("default", token);
		public Task Item8_Progress_Async(CancellationToken token = default) => _item_8.PostStateMachineEventAsync("progress", token);
		public Task Item8_Fill_Async(CancellationToken token = default) => _item_8.PostStateMachineEventAsync("fill", token);
		public Task Item8_Full_Async(CancellationToken token = default) => _item_8.PostStateMachineEventAsync("full", token);
		public Task Item8_Win_Async(CancellationToken token = default) => _item_8.PostStateMachineEventAsync("win", token);
		public Task Item5_Default_Async(CancellationToken token = default) => _item_5.PostStateMachineEventAsync("default", token);
		public Task Item5_Progress_Async(CancellationToken token = default) => _item_5.PostStateMachineEventAsync("progress", token);
		public Task Item5_Fill_Async(CancellationToken token = default) => _item_5.PostStateMachineEventAsync("fill", token);
		public Task Item5_Full_Async(CancellationToken token = default) => _item_5.PostStateMachineEventAsync("full", token);
		public Task Item5_Win_Async(CancellationToken token = default) => _item_5.PostStateMachineEventAsync("win", token);
		public Task Item7_Default_Async(CancellationToken token = default) => _item_7.PostStateMachineEventAsync("default", token);
		public Task Item7_Progress_Async(CancellationToken token = default) => _item_7.PostStateMachineEventAsync("progress", token);
		public Task Item7_Fill_Async(CancellationToken token = default) => _item_7.PostStateMachineEventAsync("fill", token);
		public Task Item7_Full_Async(CancellationToken token = default) => _item_7.PostStateMachineEventAsync("full", token);
		public Task Item7_Win_Async(CancellationToken token = default) => _item_7.PostStateMachineEventAsync("win", token);
		public Task Item6_Default_Async(CancellationToken token = default) => _item_6.PostStateMachineEventAsync("default", token);
		public Task Item6_Progress_Async(CancellationToken token = default) => _item_6.PostStateMachineEventAsync("progress", token);
		public Task Item6_Fill_Async(CancellationToken token = default) => _item_6.PostStateMachineEventAsync("fill", token);
		public Task Item6_Full_Async(CancellationToken token = default) => _item_6.PostStateMachineEventAsync("full", token);
		public Task Item6_Win_Async(CancellationToken token = default) => _item_6.PostStateMachineEventAsync("win", token);
		/// <summary>
		/// Awaitable tooltip show and hide, for callers that must wait before acting on the
		/// tooltip.
		/// </summary>
		public Task Tooltip_Show_Async(CancellationToken token = default) => _tooltip.PostStateMachineEventAsync("show", token);
		public Task Tooltip_Hide_Async(CancellationToken token = default) => _tooltip.PostStateMachineEventAsync("hide", token);
		/// <summary>
		/// Awaitable entrance animation and opening sound; the repeat and anim2 variants have no
		/// awaitable form.
		/// </summary>
		public Task EnterToPyramide_Anim_Async(CancellationToken token = default) => _enter_to_pyramide.PostStateMachineEventAsync("anim", token);
		public Task OpenSoundsPuzzleStates_Play1_Async(CancellationToken token = default) => _open_sounds_puzzle_states.PostStateMachineEventAsync("play_1", token);

		/// <summary>
		/// Lookups run in dependency order. Scene-root nodes come first, then children of _tooltip
		/// and _enter_to_pyramide, then each item's watermark, then children of _root, and last
		/// children of _pyramid_scale. Moving a lookup above the one that assigns its parent would
		/// call FindById on a null field. Every field is assigned before base.InitializeComponents
		/// is called.
		/// </summary>
		protected override void InitializeComponents()
		{
			_item_0 = _sceneObject.FindById<ControlNode>("item_0");
			_item_1 = _sceneObject.FindById<ControlNode>("item_1");
			_item_2 = _sceneObject.FindById<ControlNode>("item_2");
			_item_3 = _sceneObject.FindById<ControlNode>("item_3");
			_item_4 = _sceneObject.FindById<ControlNode>("item_4");
			_item_8 = _sceneObject.FindById<ControlNode>("item_8");
			_item_5 = _sceneObject.FindById<ControlNode>("item_5");
			_item_7 = _sceneObject.FindById<ControlNode>("item_7");
			_item_6 = _sceneObject.FindById<ControlNode>("item_6");
			_back_button = _sceneObject.FindById<ButtonNode>("back_button");
			_pick_text = _sceneObject.FindById<BitmapTextNode>("pick_text");
			_multi_text = _sceneObject.FindById<BitmapTextNode>("multi_text");
			_info_button = _sceneObject.FindById<ButtonNode>("info_button");
			_x_button = _sceneObject.FindById<ButtonNode>("x_button");
			_tooltip = _sceneObject.FindById<ControlNode>("tooltip");
			_enter_to_pyramide = _sceneObject.FindById<ControlNode>("enter_to_pyramide");
			_enter_to_pyramide_fake_sm = _sceneObject.FindById<ControlNode>("enter_to_pyramide_fake_sm");
			_sounds_puzzle_states = _sceneObject.FindById<ControlNode>("sounds_puzzle_states");
			_open_sounds_puzzle_states = _sceneObject.FindById<ControlNode>("open_sounds_puzzle_states");
			// The first lookup scoped to a parent node; the tooltip close button is searched for
			// inside _tooltip.
			_back_button_tooltip = _tooltip.FindById<ButtonNode>("back_button_tooltip");
			_root = _enter_to_pyramide.FindById<ContainerNode>("root");
			_1 = _enter_to_pyramide.FindById<TexturedSkinnerNode>("1");
			_2 = _enter_to_pyramide.FindById<TexturedSkinnerNode>("2");
			_3 = _enter_to_pyramide.FindById<TexturedSkinnerNode>("3");
			_4 = _enter_to_pyramide.FindById<TexturedSkinnerNode>("4");
			_5 = _enter_to_pyramide.FindById<TexturedSkinnerNode>("5");
			_6 = _enter_to_pyramide.FindById<TexturedSkinnerNode>("6");
			_7 = _enter_to_pyramide.FindById<TexturedSkinnerNode>("7");
			_8 = _enter_to_pyramide.FindById<TexturedSkinnerNode>("8");
			_9 = _enter_to_pyramide.FindById<TexturedSkinnerNode>("9");
			_whiteness = _enter_to_pyramide.FindById<TexturedMeshNode>("whiteness");
			_shine_1 = _enter_to_pyramide.FindById<TexturedMeshNode>("shine_1");
			_shine_0 = _enter_to_pyramide.FindById<TexturedMeshNode>("shine_0");
			_glow = _enter_to_pyramide.FindById<TexturedMeshNode>("glow");
			// Each lookup is scoped to its item node because the id is shared by all nine.
			_item_0watermark_text = _item_0.FindById<BitmapTextNode>("watermark_text");
			_item_1watermark_text = _item_1.FindById<BitmapTextNode>("watermark_text");
			_item_2watermark_text = _item_2.FindById<BitmapTextNode>("watermark_text");
			_item_3watermark_text = _item_3.FindById<BitmapTextNode>("watermark_text");
			_item_4watermark_text = _item_4.FindById<BitmapTextNode>("watermark_text");
			_item_8watermark_text = _item_8.FindById<BitmapTextNode>("watermark_text");
			_item_5watermark_text = _item_5.FindById<BitmapTextNode>("watermark_text");
			_item_7watermark_text = _item_7.FindById<BitmapTextNode>("watermark_text");
			_item_6watermark_text = _item_6.FindById<BitmapTextNode>("watermark_text");
			_pyramid_scale = _root.FindById<ContainerNode>("pyramid_scale");
			_back_bone = _root.FindById<ContainerNode>("back_bone");
			_shine_bone_1 = _root.FindById<ContainerNode>("shine_bone_1");
			// This id starts with a capital letter, unlike its siblings. The string must match the
			// scene's id exactly as written.
			_shine_bone_0 = _root.FindById<ContainerNode>("Shine_bone_0");
			_glow_bone = _root.FindById<ContainerNode>("glow_bone");
			_01 = _root.FindById<ContainerNode>("01");
			// Depends on _pyramid_scale, which depends on _root, which depends on
			// _enter_to_pyramide.
			_pyramid_front = _pyramid_scale.FindById<ContainerNode>("pyramid_front");
			_pyramid_back = _pyramid_scale.FindById<ContainerNode>("pyramid_back");
			_pyramid_back_skin = _pyramid_scale.FindById<ContainerNode>("pyramid_back_skin");
			_pyramid_front_skin = _pyramid_scale.FindById<ContainerNode>("pyramid_front_skin");
			// Called last, after all fields are set.
			base.InitializeComponents();
		}
	}
}
