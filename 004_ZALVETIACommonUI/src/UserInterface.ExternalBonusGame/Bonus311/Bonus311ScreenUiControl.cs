/*
 * Binds a pick-style bonus screen scene to typed fields and exposes methods that drive the state
 * machines of its nodes. InitializeComponents looks up every node by id: first the top-level
 * labels and effect nodes, then fifteen item buttons inside the items container, then each
 * button's idle-state node and win text. Base initialization runs only after all of these lookups.
 * Setter methods write formatted text into the multiplier, picks and prize labels. The other
 * methods send string events from States to a node's state machine, and three async variants
 * return a task tied to a cancellation token.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animations;
using Monosyne.Scene.V3.Resources;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Settings;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Renderers;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus311 {
	/// <summary>
	/// The attribute names the scene resource for this screen, and the ids looked up in
	/// InitializeComponents are searched in the scene this layout wraps.
	/// </summary>
	[DynamicSceneResource("SlotBonuses/Bonus{311}/bonusGame.object")]
	public class Bonus311ScreenUiControl : PopupV3Layout<ExternalBonusGameScreenResult>, IExternalBonusGameScreen {
		/// <summary>
		/// These three labels receive text only through SetMultiplier, SetPicks and SetWin.
		/// </summary>
		protected BitmapTextNode _txt_multiplier;
		protected BitmapTextNode _txt_pick;
		protected BitmapTextNode _txt_prize;
		/// <summary>
		/// This is the parent container of all item buttons, so the per-item lookups in
		/// InitializeComponents depend on it being resolved first; the Items and ItemIdles
		/// properties also search from it.
		/// </summary>
		protected ContainerNode _items;
		/// <summary>
		/// The three effect nodes can each be driven two ways: a direct SendEvent method, or an
		/// async method that posts the event and returns a task.
		/// </summary>
		protected ControlNode _pK_fly_effect_states;
		protected ControlNode _pK_multiplier_states;
		protected ControlNode _pK_reward_win_states;
		/// <summary>
		/// These two nodes take only On and Off events, sent by the MultiplierUpdated and
		/// ItemWinStates methods.
		/// </summary>
		protected ControlNode _multiplier_updated;
		protected ControlNode _item_win_states;
		/// <summary>
		/// The only events sent to this node are Game and Stop.
		/// </summary>
		protected ControlNode _bg_sounds;
		/// <summary>
		/// There are fifteen item buttons, with indices 0 to 14, all resolved from the items
		/// container; each index has its own Up, Anim, Win and Dimmed methods below.
		/// </summary>
		protected ButtonNode _item_0;
		protected ButtonNode _item_1;
		protected ButtonNode _item_2;
		protected ButtonNode _item_3;
		protected ButtonNode _item_4;
		protected ButtonNode _item_5;
		protected ButtonNode _item_6;
		protected ButtonNode _item_7;
		protected ButtonNode _item_8;
		protected ButtonNode _item_9;
		protected ButtonNode _item_10;
		protected ButtonNode _item_11;
		protected ButtonNode _item_12;
		protected ButtonNode _item_13;
		protected ButtonNode _item_14;
		/// <summary>
		/// Each idle-state node is looked up inside the button with the same index, for example
		/// PK_idle_states_3 inside item_3, and not from the top-level scene.
		/// </summary>
		protected ControlNode _pK_idle_states_0;
		protected ControlNode _pK_idle_states_1;
		protected ControlNode _pK_idle_states_2;
		protected ControlNode _pK_idle_states_3;
		protected ControlNode _pK_idle_states_4;
		protected ControlNode _pK_idle_states_5;
		protected ControlNode _pK_idle_states_6;
		protected ControlNode _pK_idle_states_7;
		protected ControlNode _pK_idle_states_8;
		protected ControlNode _pK_idle_states_9;
		protected ControlNode _pK_idle_states_10;
		protected ControlNode _pK_idle_states_11;
		protected ControlNode _pK_idle_states_12;
		protected ControlNode _pK_idle_states_13;
		protected ControlNode _pK_idle_states_14;
		/// <summary>
		/// Every button holds a child with the same id "win_text", so each field is found by
		/// searching only within its own button; a search from a shared parent could not tell these
		/// nodes apart.
		/// </summary>
		protected BitmapTextNode _item_0win_text;
		protected BitmapTextNode _item_1win_text;
		protected BitmapTextNode _item_2win_text;
		protected BitmapTextNode _item_3win_text;
		protected BitmapTextNode _item_4win_text;
		protected BitmapTextNode _item_5win_text;
		protected BitmapTextNode _item_6win_text;
		protected BitmapTextNode _item_7win_text;
		protected BitmapTextNode _item_8win_text;
		protected BitmapTextNode _item_9win_text;
		protected BitmapTextNode _item_10win_text;
		protected BitmapTextNode _item_11win_text;
		protected BitmapTextNode _item_12win_text;
		protected BitmapTextNode _item_13win_text;
		protected BitmapTextNode _item_14win_text;

		/// <summary>
		/// A new list is built on every read by running a pattern lookup on the items container, so
		/// callers that index into it repeatedly should store the result in a variable.
		/// </summary>
		public IList<ButtonNode> Items => this._items.FindAllByPattern<ButtonNode>("item_{0}").ToList();

		/// <summary>
		/// This reads Items, which builds a new list, and then runs one FindById for "win_text" per
		/// button, so each read repeats the whole search; element i belongs to the i-th entry of
		/// that same Items list.
		/// </summary>
		public IList<BitmapTextNode> ItemWins => this.Items.Select(i => i.FindById<BitmapTextNode>("win_text")).ToList();

		/// <summary>
		/// Unlike Items, this searches by pattern from the items container even though each idle
		/// node sits inside a button, and it returns the lookup's list directly without copying it
		/// through ToList.
		/// </summary>
		public IList<AbstractNode> ItemIdles => this._items.FindAllByPattern("PK_idle_states_{0}");

		/// <summary>
		/// The constructor only passes the node to the base class; every field stays null until
		/// InitializeComponents has run.
		/// </summary>
		public Bonus311ScreenUiControl(ContainerNode node)
			: base(node) {
		}

		/// <summary>
		/// The value is shown with an X suffix and no separator, so a multiplier of 3 appears as
		/// "3X".
		/// </summary>
		public void SetMultiplier(int multiplier) {
			this._txt_multiplier.TextLineRenderer.Text = $"{multiplier}X";
		}

		/// <summary>
		/// The plain ToString output has no digit grouping, unlike the prize label.
		/// </summary>
		public void SetPicks(long picks) {
			this._txt_pick.TextLineRenderer.Text = picks.ToString();
		}

		/// <summary>
		/// The number format comes from the ToCommaSeparatedString extension, so the prize label
		/// can display a different format from the picks label.
		/// </summary>
		public void SetWin(long win) {
			this._txt_prize.TextLineRenderer.Text = win.ToCommaSeparatedString();
		}
		
		/// <summary>
		/// The same token is passed to PostStateMachineEventAsync and to WithCancellation, so a
		/// cancelled token can end the returned task even if the posted call has not completed.
		/// </summary>
		public Task PKMultiplierStates_Anim_Async(CancellationToken token) => this._pK_multiplier_states.PostStateMachineEventAsync(States.Anim, token).WithCancellation(token);

		/// <summary>
		/// This works like the multiplier variant but targets the fly-effect node;
		/// PKFlyEffectStates_Anim sends the same event without returning a task.
		/// </summary>
		public Task PKFlyEffectStates_Anim_Async(CancellationToken token) => this._pK_fly_effect_states.PostStateMachineEventAsync(States.Anim, token).WithCancellation(token);

		/// <summary>
		/// This is the reward-win counterpart of the two async methods above and follows the same
		/// token handling.
		/// </summary>
		public Task PKRewardWinStates_Anim_Async(CancellationToken token) => this._pK_reward_win_states.PostStateMachineEventAsync(States.Anim, token).WithCancellation(token);

		/// <summary>
		/// The body is empty, so a call changes nothing; bg_sounds receives events only through
		/// BgSounds_Game and BgSounds_Stop.
		/// </summary>
		public void PlayMusic() {
		}

		/// <summary>
		/// This is also empty, so stopping the background sound has to go through BgSounds_Stop.
		/// </summary>
		public void StopMusic() {
		}
		
		/// <summary>
		/// Each item index has four button events (Up, Anim, Win, Dimmed) and two idle-node events
		/// (Hide, Show); the methods for other indices differ only in the field they target.
		/// </summary>
		public void Item0_Up() => this._item_0.StateMachine.SendEvent(States.Up);

		public void Item0_Anim() => this._item_0.StateMachine.SendEvent(States.Anim);

		public void Item0_Win() => this._item_0.StateMachine.SendEvent(States.Win);

		public void Item0_Dimmed() => this._item_0.StateMachine.SendEvent(States.Dimmed);

		/// <summary>
		/// These idle methods target the nested idle node rather than the button, so the button's
		/// state and the idle node's state change independently.
		/// </summary>
		public void PKIdleStates0_Hide() => this._pK_idle_states_0.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates0_Show() => this._pK_idle_states_0.StateMachine.SendEvent(States.Show);

		public void Item1_Up() => this._item_1.StateMachine.SendEvent(States.Up);

		public void Item1_Anim() => this._item_1.StateMachine.SendEvent(States.Anim);

		public void Item1_Win() => this._item_1.StateMachine.SendEvent(States.Win);

		public void Item1_Dimmed() => this._item_1.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates1_Hide() => this._pK_idle_states_1.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates1_Show() => this._pK_idle_states_1.StateMachine.SendEvent(States.Show);

		public void Item2_Up() => this._item_2.StateMachine.SendEvent(States.Up);

		public void Item2_Anim() => this._item_2.StateMachine.SendEvent(States.Anim);

		/// <summary>
		/// Win and Dimmed go to the same button state machine, so which state the button ends in
		/// depends on which event it received last.
		/// </summary>
		public void Item2_Win() => this._item_2.StateMachine.SendEvent(States.Win);

		public void Item2_Dimmed() => this._item_2.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates2_Hide() => this._pK_idle_states_2.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates2_Show() => this._pK_idle_states_2.StateMachine.SendEvent(States.Show);

		public void Item3_Up() => this._item_3.StateMachine.SendEvent(States.Up);

		public void Item3_Anim() => this._item_3.StateMachine.SendEvent(States.Anim);

		public void Item3_Win() => this._item_3.StateMachine.SendEvent(States.Win);

		public void Item3_Dimmed() => this._item_3.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates3_Hide() => this._pK_idle_states_3.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates3_Show() => this._pK_idle_states_3.StateMachine.SendEvent(States.Show);

		public void Item4_Up() => this._item_4.StateMachine.SendEvent(States.Up);

		public void Item4_Anim() => this._item_4.StateMachine.SendEvent(States.Anim);

		public void Item4_Win() => this._item_4.StateMachine.SendEvent(States.Win);

		public void Item4_Dimmed() => this._item_4.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates4_Hide() => this._pK_idle_states_4.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates4_Show() => this._pK_idle_states_4.StateMachine.SendEvent(States.Show);

		public void Item5_Up() => this._item_5.StateMachine.SendEvent(States.Up);

		public void Item5_Anim() => this._item_5.StateMachine.SendEvent(States.Anim);

		public void Item5_Win() => this._item_5.StateMachine.SendEvent(States.Win);

		public void Item5_Dimmed() => this._item_5.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates5_Hide() => this._pK_idle_states_5.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates5_Show() => this._pK_idle_states_5.StateMachine.SendEvent(States.Show);

		public void Item6_Up() => this._item_6.StateMachine.SendEvent(States.Up);

		public void Item6_Anim() => this._item_6.StateMachine.SendEvent(States.Anim);

		public void Item6_Win() => this._item_6.StateMachine.SendEvent(States.Win);

		public void Item6_Dimmed() => this._item_6.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates6_Hide() => this._pK_idle_states_6.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates6_Show() => this._pK_idle_states_6.StateMachine.SendEvent(States.Show);

		public void Item7_Up() => this._item_7.StateMachine.SendEvent(States.Up);

		public void Item7_Anim() => this._item_7.StateMachine.SendEvent(States.Anim);

		public void Item7_Win() => this._item_7.StateMachine.SendEvent(States.Win);

		public void Item7_Dimmed() => this._item_7.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates7_Hide() => this._pK_idle_states_7.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates7_Show() => this._pK_idle_states_7.StateMachine.SendEvent(States.Show);

		public void Item8_Up() => this._item_8.StateMachine.SendEvent(States.Up);

		public void Item8_Anim() => this._item_8.StateMachine.SendEvent(States.Anim);

		public void Item8_Win() => this._item_8.StateMachine.SendEvent(States.Win);

		public void Item8_Dimmed() => this._item_8.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates8_Hide() => this._pK_idle_states_8.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates8_Show() => this._pK_idle_states_8.StateMachine.SendEvent(States.Show);

		public void Item9_Up() => this._item_9.StateMachine.SendEvent(States.Up);

		public void Item9_Anim() => this._item_9.StateMachine.SendEvent(States.Anim);

		public void Item9_Win() => this._item_9.StateMachine.SendEvent(States.Win);

		public void Item9_Dimmed() => this._item_9.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates9_Hide() => this._pK_idle_states_9.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates9_Show() => this._pK_idle_states_9.StateMachine.SendEvent(States.Show);

		/// <summary>
		/// The double-digit indices follow the same pattern; their ids in InitializeComponents are
		/// "item_10" to "item_14" and "PK_idle_states_10" to "PK_idle_states_14".
		/// </summary>
		public void Item10_Up() => this._item_10.StateMachine.SendEvent(States.Up);

		public void Item10_Anim() => this._item_10.StateMachine.SendEvent(States.Anim);

		public void Item10_Win() => this._item_10.StateMachine.SendEvent(States.Win);

		public void Item10_Dimmed() => this._item_10.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates10_Hide() => this._pK_idle_states_10.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates10_Show() => this._pK_idle_states_10.StateMachine.SendEvent(States.Show);

		public void Item11_Up() => this._item_11.StateMachine.SendEvent(States.Up);

		public void Item11_Anim() => this._item_11.StateMachine.SendEvent(States.Anim);

		public void Item11_Win() => this._item_11.StateMachine.SendEvent(States.Win);

		public void Item11_Dimmed() => this._item_11.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates11_Hide() => this._pK_idle_states_11.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates11_Show() => this._pK_idle_states_11.StateMachine.SendEvent(States.Show);

		public void Item12_Up() => this._item_12.StateMachine.SendEvent(States.Up);

		public void Item12_Anim() => this._item_12.StateMachine.SendEvent(States.Anim);

		public void Item12_Win() => this._item_12.StateMachine.SendEvent(States.Win);

		public void Item12_Dimmed() => this._item_12.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates12_Hide() => this._pK_idle_states_12.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates12_Show() => this._pK_idle_states_12.StateMachine.SendEvent(States.Show);

		public void Item13_Up() => this._item_13.StateMachine.SendEvent(States.Up);

		public void Item13_Anim() => this._item_13.StateMachine.SendEvent(States.Anim);

		public void Item13_Win() => this._item_13.StateMachine.SendEvent(States.Win);

		public void Item13_Dimmed() => this._item_13.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates13_Hide() => this._pK_idle_states_13.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates13_Show() => this._pK_idle_states_13.StateMachine.SendEvent(States.Show);

		public void Item14_Up() => this._item_14.StateMachine.SendEvent(States.Up);

		public void Item14_Anim() => this._item_14.StateMachine.SendEvent(States.Anim);

		public void Item14_Win() => this._item_14.StateMachine.SendEvent(States.Win);

		public void Item14_Dimmed() => this._item_14.StateMachine.SendEvent(States.Dimmed);

		public void PKIdleStates14_Hide() => this._pK_idle_states_14.StateMachine.SendEvent(States.Hide);

		public void PKIdleStates14_Show() => this._pK_idle_states_14.StateMachine.SendEvent(States.Show);

		/// <summary>
		/// Default is sent only through these synchronous methods; the async variants above only
		/// ever post Anim.
		/// </summary>
		public void PKFlyEffectStates_Default() => this._pK_fly_effect_states.StateMachine.SendEvent(States.Default);

		public void PKFlyEffectStates_Anim() => this._pK_fly_effect_states.StateMachine.SendEvent(States.Anim);

		/// <summary>
		/// This sends Default to the multiplier effect node. It only affects that node's state
		/// machine: the multiplier label text is changed only by SetMultiplier.
		/// </summary>
		public void PKMultiplierStates_Default() => this._pK_multiplier_states.StateMachine.SendEvent(States.Default);

		public void PKMultiplierStates_Anim() => this._pK_multiplier_states.StateMachine.SendEvent(States.Anim);

		public void PKRewardWinStates_Default() => this._pK_reward_win_states.StateMachine.SendEvent(States.Default);

		public void PKRewardWinStates_Anim() => this._pK_reward_win_states.StateMachine.SendEvent(States.Anim);

		/// <summary>
		/// The multiplier_updated node only gets On and Off, and nothing in this class sends either
		/// event automatically when SetMultiplier is called.
		/// </summary>
		public void MultiplierUpdated_Off() => this._multiplier_updated.StateMachine.SendEvent(States.Off);

		public void MultiplierUpdated_On() => this._multiplier_updated.StateMachine.SendEvent(States.On);

		/// <summary>
		/// This one node serves all items; calling it affects no per-item button state.
		/// </summary>
		public void ItemWinStates_Off() => this._item_win_states.StateMachine.SendEvent(States.Off);

		public void ItemWinStates_On() => this._item_win_states.StateMachine.SendEvent(States.On);

		public void BgSounds_Stop() => this._bg_sounds.StateMachine.SendEvent(States.Stop);

		public void BgSounds_Game() => this._bg_sounds.StateMachine.SendEvent(States.Game);

		/// <summary>
		/// The order of the lookups matters: the items container must be found before the buttons,
		/// and each button before its idle node and win text, because the later searches start from
		/// nodes found earlier.
		/// </summary>
		protected override void InitializeComponents() {
			this._txt_multiplier = this._sceneObject.FindById<BitmapTextNode>("txt_multiplier");
			this._txt_pick = this._sceneObject.FindById<BitmapTextNode>("txt_pick");
			this._txt_prize = this._sceneObject.FindById<BitmapTextNode>("txt_prize");
			this._items = this._sceneObject.FindById<ContainerNode>("items");
			this._pK_fly_effect_states = this._sceneObject.FindById<ControlNode>("PK_fly_effect_states");
			this._pK_multiplier_states = this._sceneObject.FindById<ControlNode>("PK_multiplier_states");
			this._pK_reward_win_states = this._sceneObject.FindById<ControlNode>("PK_reward_win_states");
			this._multiplier_updated = this._sceneObject.FindById<ControlNode>("multiplier_updated");
			this._item_win_states = this._sceneObject.FindById<ControlNode>("item_win_states");
			this._bg_sounds = this._sceneObject.FindById<ControlNode>("bg_sounds");
			// These buttons are searched within the items container rather than the whole scene
			// object.
			this._item_0 = this._items.FindById<ButtonNode>("item_0");
			this._item_1 = this._items.FindById<ButtonNode>("item_1");
			this._item_2 = this._items.FindById<ButtonNode>("item_2");
			this._item_3 = this._items.FindById<ButtonNode>("item_3");
			this._item_4 = this._items.FindById<ButtonNode>("item_4");
			this._item_5 = this._items.FindById<ButtonNode>("item_5");
			this._item_6 = this._items.FindById<ButtonNode>("item_6");
			this._item_7 = this._items.FindById<ButtonNode>("item_7");
			this._item_8 = this._items.FindById<ButtonNode>("item_8");
			this._item_9 = this._items.FindById<ButtonNode>("item_9");
			this._item_10 = this._items.FindById<ButtonNode>("item_10");
			this._item_11 = this._items.FindById<ButtonNode>("item_11");
			this._item_12 = this._items.FindById<ButtonNode>("item_12");
			this._item_13 = this._items.FindById<ButtonNode>("item_13");
			this._item_14 = this._items.FindById<ButtonNode>("item_14");
			// The idle-node id carries its index as a suffix, even though each search is already
			// limited to the button with that index.
			this._pK_idle_states_0 = this._item_0.FindById<ControlNode>("PK_idle_states_0");
			this._pK_idle_states_1 = this._item_1.FindById<ControlNode>("PK_idle_states_1");
			this._pK_idle_states_2 = this._item_2.FindById<ControlNode>("PK_idle_states_2");
			this._pK_idle_states_3 = this._item_3.FindById<ControlNode>("PK_idle_states_3");
			this._pK_idle_states_4 = this._item_4.FindById<ControlNode>("PK_idle_states_4");
			this._pK_idle_states_5 = this._item_5.FindById<ControlNode>("PK_idle_states_5");
			this._pK_idle_states_6 = this._item_6.FindById<ControlNode>("PK_idle_states_6");
			this._pK_idle_states_7 = this._item_7.FindById<ControlNode>("PK_idle_states_7");
			this._pK_idle_states_8 = this._item_8.FindById<ControlNode>("PK_idle_states_8");
			this._pK_idle_states_9 = this._item_9.FindById<ControlNode>("PK_idle_states_9");
			this._pK_idle_states_10 = this._item_10.FindById<ControlNode>("PK_idle_states_10");
			this._pK_idle_states_11 = this._item_11.FindById<ControlNode>("PK_idle_states_11");
			this._pK_idle_states_12 = this._item_12.FindById<ControlNode>("PK_idle_states_12");
			this._pK_idle_states_13 = this._item_13.FindById<ControlNode>("PK_idle_states_13");
			this._pK_idle_states_14 = this._item_14.FindById<ControlNode>("PK_idle_states_14");
			// The same id is used for all fifteen searches; the button each search starts from is
			// what makes every result different.
			this._item_0win_text = this._item_0.FindById<BitmapTextNode>("win_text");
			this._item_1win_text = this._item_1.FindById<BitmapTextNode>("win_text");
			this._item_2win_text = this._item_2.FindById<BitmapTextNode>("win_text");
			this._item_3win_text = this._item_3.FindById<BitmapTextNode>("win_text");
			this._item_4win_text = this._item_4.FindById<BitmapTextNode>("win_text");
			this._item_5win_text = this._item_5.FindById<BitmapTextNode>("win_text");
			this._item_6win_text = this._item_6.FindById<BitmapTextNode>("win_text");
			this._item_7win_text = this._item_7.FindById<BitmapTextNode>("win_text");
			this._item_8win_text = this._item_8.FindById<BitmapTextNode>("win_text");
			this._item_9win_text = this._item_9.FindById<BitmapTextNode>("win_text");
			this._item_10win_text = this._item_10.FindById<BitmapTextNode>("win_text");
			this._item_11win_text = this._item_11.FindById<BitmapTextNode>("win_text");
			this._item_12win_text = this._item_12.FindById<BitmapTextNode>("win_text");
			this._item_13win_text = this._item_13.FindById<BitmapTextNode>("win_text");
			this._item_14win_text = this._item_14.FindById<BitmapTextNode>("win_text");
			// Base initialization is called only after every field here has been assigned.
			base.InitializeComponents();
		}

		/// <summary>
		/// These strings are the event names sent to the scene's state machines, so each value must
		/// match an event defined on the node that receives it. Some names, such as Anim, are
		/// shared by different nodes.
		/// </summary>
		public static class States {
			public const string Up = "up";
			public const string Anim = "anim";
			public const string Win = "win";
			public const string Dimmed = "dimmed";
			public const string Hide = "hide";
			public const string Show = "show";
			public const string Default = "default";
			public const string Off = "off";
			public const string On = "on";
			public const string Stop = "stop";
			public const string Game = "game";
		}
	}
}
