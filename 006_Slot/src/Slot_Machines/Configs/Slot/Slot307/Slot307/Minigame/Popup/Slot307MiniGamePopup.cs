/*
 * Runs the five-item scatter pick popup. After the scene nodes are looked up, the caller awaits
 * WaitItemSelectedAsync, which starts one click waiter per button, stores the clicked index in a
 * shared field and disables every button. ShowSelectedAnimationAsync then shows the picked jackpot
 * on the clicked button. It gives the other buttons dimmed states taken from the config's list,
 * minus the picked id. Initialize must run before the reveal, because the reveal reads its delay
 * and dimmed ids from the config. The other public methods each send one fixed event to one node's
 * state machine.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.UI;
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Slot.Slot.Slot307.Configs;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot307.Minigame.Popup
{
	[SceneResource("game307/slot/popups/scatter/scene.object")]
	public class Slot307MiniGamePopup : PopupV3Layout<Unit>
	{
		/// <summary>
		/// Index of the button whose click finished first. WaitButtonPressedAsync writes it and
		/// WaitItemSelectedAsync returns it.
		/// </summary>
		private int _selectedIndex;
		/// <summary>
		/// Set by Initialize. It supplies PopupCloseDelay and DimmedJackpotStates to the reveal.
		/// </summary>
		private Slot307MiniGameConfig _miniGameConfig;
		protected ButtonNode _item4;
		protected ButtonNode _item3;
		protected ButtonNode _item2;
		protected ButtonNode _item1;
		protected ButtonNode _item0;
		protected ControlNode _title;
		protected ControlNode _sound_win;
		protected ControlNode _bg_sounds;

		/// <summary>
		/// Event names that the item, title and sound nodes accept. The helper methods below pass
		/// the same strings as literals.
		/// </summary>
		public static class States
		{
			public const string Up = "up";
			public const string Jackpot0 = "jackpot_0";
			public const string Jackpot1 = "jackpot_1";
			public const string Jackpot2 = "jackpot_2";
			public const string Jackpot3 = "jackpot_3";
			public const string Jackpot4 = "jackpot_4";
			public const string Dimmed0 = "dimmed_0";
			public const string Dimmed1 = "dimmed_1";
			public const string Dimmed2 = "dimmed_2";
			public const string Dimmed3 = "dimmed_3";
			public const string Dimmed4 = "dimmed_4";
			public const string Default = "default";
			public const string Win0 = "win_0";
			public const string Win1 = "win_1";
			public const string Win2 = "win_2";
			public const string Win3 = "win_3";
			public const string Win4 = "win_4";
			public const string Mute = "mute";
			public const string JpWin = "jp_win";
			public const string Sound = "sound";
			public const string StopSound = "stop_sound";
		}

		/// <summary>
		/// Builds a new list on every read. Position i holds the field for item i, so button
		/// indexes 0 to 4 match the scene ids item0 to item4.
		/// </summary>
		private IList<ButtonNode> Buttons => new List<ButtonNode> {_item0, _item1, _item2, _item3, _item4};

		public Slot307MiniGamePopup(ContainerNode node) : base(node)
		{
		}

		protected override void InitializeComponents()
		{
			// Each node is found by its scene id, and all fields are filled before
			// base.InitializeComponents runs.
			_item4 = _sceneObject.FindById<ButtonNode>("item4");
			_item3 = _sceneObject.FindById<ButtonNode>("item3");
			_item2 = _sceneObject.FindById<ButtonNode>("item2");
			_item1 = _sceneObject.FindById<ButtonNode>("item1");
			_item0 = _sceneObject.FindById<ButtonNode>("item0");
			_title = _sceneObject.FindById<ControlNode>("title");
			_sound_win = _sceneObject.FindById<ControlNode>("sound_win");
			_bg_sounds = _sceneObject.FindById<ControlNode>("bg_sounds");
			base.InitializeComponents();
		}

		/// <summary>
		/// Must be called before ShowSelectedAnimationAsync. The controller calls it right after it
		/// creates the popup.
		/// </summary>
		public void Initialize(Slot307MiniGameConfig miniGameConfig)
		{
			_miniGameConfig = miniGameConfig;
		}

		/// <summary>
		/// choose is the clicked button's index, and gameSelected.SelectedInfo.Id is the jackpot id
		/// to reveal. Both loops run over ScatterInfos.Count and use it as the index into the
		/// five-entry Buttons list.
		/// </summary>
		public async Task ShowSelectedAnimationAsync(int choose, GameSelected gameSelected)
		{
			// Only the button at index choose gets the jackpot event, followed by one
			// PopupCloseDelay wait. The dimmed states below therefore appear after that delay.
			for (var i = 0; i < gameSelected.ScatterInfos.Count; i++)
			{
				if (i == choose)
				{
					Buttons[i].PostStateMachineEvent($"jackpot_{gameSelected.SelectedInfo.Id}");
					await GameTimer.Wait(_miniGameConfig.PopupCloseDelay, cancellationToken: _cancelationToken);
				}
			}

			// Example: dimmed states {0,1,2,3,4}, picked id 3 and choose 1 leave four ids in the
			// order Randomize returns. The stack pops them from the end of that list, one for each
			// other button (0, 2, 3 and 4). Remove drops only the first matching id. Each
			// non-chosen index below ScatterInfos.Count needs one id left to pop.
			var availableJackpots = _miniGameConfig.DimmedJackpotStates.Randomize().ToList();
			availableJackpots.Remove(gameSelected.SelectedInfo.Id);
			var stateForDimmed = new Stack<int>(availableJackpots);
			for (int i = 0; i < gameSelected.ScatterInfos.Count; i++)
			{
				if (i != choose)
				{
					Buttons[i].PostStateMachineEvent($"dimmed_{stateForDimmed.Pop()}");
				}
			}
		}

		public async Task<int> WaitItemSelectedAsync()
		{
			// Select passes each button's list position as buttonIndex. WhenAny finishes on the
			// first click, then all five buttons are disabled and the index stored by that click
			// is returned.
			await Task.WhenAny(Buttons.Select(WaitButtonPressedAsync)).WithCancellation(_cancelationToken);
			Buttons.ForEach(b => b.Disabled = true);
			return _selectedIndex;
		}

		/// <summary>
		/// Adds and removes a Clicked handler through FromEvent and waits for one click or for the
		/// popup's token to be cancelled. Then it records this button's index.
		/// </summary>
		private async Task WaitButtonPressedAsync(ButtonNode button, int buttonIndex)
		{
			await TaskHelpers.FromEvent(
					e => button.Clicked += e,
					e => button.Clicked -= e,
					_cancelationToken);
			_selectedIndex = buttonIndex;
		}

		#region Item4_States
		/// <summary>
		/// Each ItemN helper sends one literal event straight to that item's state machine. The
		/// reveal instead posts events whose names are built from ids.
		/// </summary>
		public void Item4_Up() => _item4.StateMachine.SendEvent("up");

		public void Item4_Jackpot0() => _item4.StateMachine.SendEvent("jackpot_0");

		public void Item4_Jackpot1() => _item4.StateMachine.SendEvent("jackpot_1");

		public void Item4_Jackpot2() => _item4.StateMachine.SendEvent("jackpot_2");

		public void Item4_Jackpot3() => _item4.StateMachine.SendEvent("jackpot_3");

		public void Item4_Jackpot4() => _item4.StateMachine.SendEvent("jackpot_4");

		public void Item4_Dimmed0() => _item4.StateMachine.SendEvent("dimmed_0");

		public void Item4_Dimmed1() => _item4.StateMachine.SendEvent("dimmed_1");

		public void Item4_Dimmed2() => _item4.StateMachine.SendEvent("dimmed_2");

		public void Item4_Dimmed3() => _item4.StateMachine.SendEvent("dimmed_3");

		public void Item4_Dimmed4() => _item4.StateMachine.SendEvent("dimmed_4");
		#endregion

		#region Item3_States
		public void Item3_Up() => _item3.StateMachine.SendEvent("up");

		public void Item3_Jackpot0() => _item3.StateMachine.SendEvent("jackpot_0");

		public void Item3_Jackpot1() => _item3.StateMachine.SendEvent("jackpot_1");

		public void Item3_Jackpot2() => _item3.StateMachine.SendEvent("jackpot_2");

		public void Item3_Jackpot3() => _item3.StateMachine.SendEvent("jackpot_3");

		public void Item3_Jackpot4() => _item3.StateMachine.SendEvent("jackpot_4");

		public void Item3_Dimmed0() => _item3.StateMachine.SendEvent("dimmed_0");

		public void Item3_Dimmed1() => _item3.StateMachine.SendEvent("dimmed_1");

		public void Item3_Dimmed2() => _item3.StateMachine.SendEvent("dimmed_2");

		public void Item3_Dimmed3() => _item3.StateMachine.SendEvent("dimmed_3");

		public void Item3_Dimmed4() => _item3.StateMachine.SendEvent("dimmed_4");
		#endregion

		#region Item2_States
		public void Item2_Up() => _item2.StateMachine.SendEvent("up");

		public void Item2_Jackpot0() => _item2.StateMachine.SendEvent("jackpot_0");

		public void Item2_Jackpot1() => _item2.StateMachine.SendEvent("jackpot_1");

		public void Item2_Jackpot2() => _item2.StateMachine.SendEvent("jackpot_2");

		public void Item2_Jackpot3() => _item2.StateMachine.SendEvent("jackpot_3");

		public void Item2_Jackpot4() => _item2.StateMachine.SendEvent("jackpot_4");

		public void Item2_Dimmed0() => _item2.StateMachine.SendEvent("dimmed_0");

		public void Item2_Dimmed1() => _item2.StateMachine.SendEvent("dimmed_1");

		public void Item2_Dimmed2() => _item2.StateMachine.SendEvent("dimmed_2");

		public void Item2_Dimmed3() => _item2.StateMachine.SendEvent("dimmed_3");

		public void Item2_Dimmed4() => _item2.StateMachine.SendEvent("dimmed_4");
		#endregion

		#region Item1_States
		public void Item1_Up() => _item1.StateMachine.SendEvent("up");

		public void Item1_Jackpot0() => _item1.StateMachine.SendEvent("jackpot_0");

		public void Item1_Jackpot1() => _item1.StateMachine.SendEvent("jackpot_1");

		public void Item1_Jackpot2() => _item1.StateMachine.SendEvent("jackpot_2");

		public void Item1_Jackpot3() => _item1.StateMachine.SendEvent("jackpot_3");

		public void Item1_Jackpot4() => _item1.StateMachine.SendEvent("jackpot_4");

		public void Item1_Dimmed0() => _item1.StateMachine.SendEvent("dimmed_0");

		public void Item1_Dimmed1() => _item1.StateMachine.SendEvent("dimmed_1");

		public void Item1_Dimmed2() => _item1.StateMachine.SendEvent("dimmed_2");

		public void Item1_Dimmed3() => _item1.StateMachine.SendEvent("dimmed_3");

		public void Item1_Dimmed4() => _item1.StateMachine.SendEvent("dimmed_4");
		#endregion

		#region Item0_States
		public void Item0_Up() => _item0.StateMachine.SendEvent("up");

		public void Item0_Jackpot0() => _item0.StateMachine.SendEvent("jackpot_0");

		public void Item0_Jackpot1() => _item0.StateMachine.SendEvent("jackpot_1");

		public void Item0_Jackpot2() => _item0.StateMachine.SendEvent("jackpot_2");

		public void Item0_Jackpot3() => _item0.StateMachine.SendEvent("jackpot_3");

		public void Item0_Jackpot4() => _item0.StateMachine.SendEvent("jackpot_4");

		public void Item0_Dimmed0() => _item0.StateMachine.SendEvent("dimmed_0");

		public void Item0_Dimmed1() => _item0.StateMachine.SendEvent("dimmed_1");

		public void Item0_Dimmed2() => _item0.StateMachine.SendEvent("dimmed_2");

		public void Item0_Dimmed3() => _item0.StateMachine.SendEvent("dimmed_3");

		public void Item0_Dimmed4() => _item0.StateMachine.SendEvent("dimmed_4");
		#endregion

		#region Title_States
		/// <summary>
		/// The title helpers pick the default title or one of five win_ states.
		/// </summary>
		public void Title_Default() => _title.StateMachine.SendEvent("default");

		public void Title_Win0() => _title.StateMachine.SendEvent("win_0");

		public void Title_Win1() => _title.StateMachine.SendEvent("win_1");

		public void Title_Win2() => _title.StateMachine.SendEvent("win_2");

		public void Title_Win3() => _title.StateMachine.SendEvent("win_3");

		public void Title_Win4() => _title.StateMachine.SendEvent("win_4");
		#endregion

		#region SoundWin_States
		/// <summary>
		/// These send the mute or jp_win event to the win sound node.
		/// </summary>
		public void SoundWin_Mute() => _sound_win.StateMachine.SendEvent("mute");

		public void SoundWin_JpWin() => _sound_win.StateMachine.SendEvent("jp_win");
		#endregion

		#region BgSounds_States
		/// <summary>
		/// The background sound node accepts default, sound and stop_sound.
		/// </summary>
		public void BgSounds_Default() => _bg_sounds.StateMachine.SendEvent("default");

		public void BgSounds_Sound() => _bg_sounds.StateMachine.SendEvent("sound");

		public void BgSounds_StopSound() => _bg_sounds.StateMachine.SendEvent("stop_sound");
		#endregion
	}
}
