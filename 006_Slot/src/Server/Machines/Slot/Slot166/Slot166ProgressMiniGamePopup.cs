/*
 * Round popup for the Slot166 progress minigame, built on ScatterMinigamePopupV3. PostInitialize
 * fills the average-bet text. A click plays the item sound, then ProcessButtonClickAsync reveals
 * the picked multiplier or boost and updates the total win. FinishMiniGameAsync stores the
 * response as MiniGameResult, swaps the possible wins so each button shows the right value, and
 * dims the other buttons. It then shows the close button and closes after CloseDuration, and
 * OnFinished lets only the first of the click or the timer close the popup.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Components.PopupsComponents.Scatter;
using TelmeRia.Slot.SlotCommon.Slot166;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot166.Progress
{
	public class Slot166ProgressMiniGamePopup : ScatterMinigamePopupV3
	{
		private const int CloseDuration = 7000;
		/// <summary>
		/// Draw order given to the pressed button so that its win state draws above the other
		/// buttons.
		/// </summary>
		private const int MaxDrawOrder = 100;

		private bool _isRestore;

		private Slot166BoostComponent _boostComponent;

		private ControlNode _instruction;
		private ControlNode _bgSounds;
		private ControlNode _itemSound;

		private BitmapTextNode _coinWins;
		private ButtonNode _closeButton;

		private bool _isFinished;

		public Slot166ProgressMiniGamePopup(ContainerNode node) : base(node) { }

		protected override void InitializeComponents() {
			base.InitializeComponents();

			_instruction = FindById<ControlNode>("instruction");
			_bgSounds = BfSearch<ControlNode>("bg_sounds");
			_itemSound = BfSearch<ControlNode>("sounds_item");

			_coinWins = BfSearch<BitmapTextNode>("coin_wins");

			_closeButton = BfSearch<ButtonNode>("close");
			_closeButton.Initialize();
			_closeButton.Clicked += OnFinished;

			// The close button stays hidden until FinishMiniGameAsync posts up.
			_closeButton.PostStateMachineEvent("hide");
		}

		public void PostInitialize(IScatterGameRequestor scatterGameRequest, SpinResult spinResult, Slot166BoostComponent boostComponent, bool isRestore) {
			base.PostInitialize(scatterGameRequest, spinResult);

			_isRestore = isRestore;
			_boostComponent = boostComponent;
			InitializeAverageBet(spinResult);
		}

		private void InitializeAverageBet(SpinResult spinResult) {
			// On restore the stored averageBet from the spin result is used; otherwise
			// Slot166Helper derives it.
			var averageBet = _isRestore ? spinResult.averageBet : Slot166Helper.GetAverageBet(spinResult);
			_coinWins.TextRenderer.Text = ((long)averageBet).ToCommaSeparatedString();
		}

		protected override void ButtonClicked() {
			_itemSound.PostStateMachineEvent("down");
			base.ButtonClicked();
		}

		protected override Task ProcessButtonClickAsync(ScatterResponse result) {
			// The state name is win for a plain multiplier, or the boost's id when a boost was
			// won.
			var winAction = GetWinSate(result.ScatterGameBoost);

			// The parallel group lasts as long as the pressed button's win-state animation,
			// through the empty action, before the instruction and total-win text update.
			var actions = new List<AbstractIntervalAction> {
				new ParallelInterval(
					new FuncIntervalAction(() => {
						PressedButton.DrawOrder = MaxDrawOrder;
						// Shows the server's chosen value: with PossibleWins [2, 5, 10] and
						// InnerChoice 1, the pressed button reads x5.
						PressedButton.FindById<AbstractTextRendererNode>("win_text").TextRenderer.Text = $"x{result.PossibleWins[result.InnerChoice]}";
						PressedButton.PostStateMachineEvent(winAction);
					}, true),
					new FuncIntervalAction(() => {
						_itemSound.PostStateMachineEvent("win");
					}, true),
					new EmptyIntervalAction(PressedButton.GetStateActionDuration(winAction))
				),
				new FuncIntervalAction(() => {
					_instruction.PostStateMachineEvent("win");
				}, true),
				new FuncIntervalAction(() => {
					_coinWins.TextRenderer.Text = result.TotalWin.ToCommaSeparatedString();
				}, true)
			};

			return StartActionAsync(new SequenceInterval(actions));
		}

		protected override async Task FinishMiniGameAsync(ScatterResponse clickResult) {
			// MiniGameResult holds the same response object that ProcessFinishSequenceAsync then
			// edits in place.
			SelectedButtonIndex = Buttons.IndexOf(PressedButton);
			MiniGameResult = clickResult;

			await ProcessFinishSequenceAsync(clickResult, SelectedButtonIndex);

			_closeButton.PostStateMachineEvent("up");
			WaitForClose();
		}

		protected override Task ProcessFinishSequenceAsync(ScatterResponse clickResult, int selectedIndex) {
			ReorderPossibleWins(clickResult, selectedIndex);

			// A result with a boost gets no decoy (-1); otherwise RandomIconHelper picks an index
			// other than the selected one, and that button shows the boost component's dimmed
			// state.
			var boostIndex = clickResult.ScatterGameBoost != null ? -1 : RandomIconHelper.GetRandomIconByAmount(0, 3, (index) => index != selectedIndex);

			for(var i = 0; i < Buttons.Count; i++) {
				if(i == selectedIndex) continue;

				var buttonState = boostIndex == i ? _boostComponent.GetDimmedState() : "dimmed";
				Buttons[i].FindById<AbstractTextRendererNode>("win_text").TextRenderer.Text = $"x{clickResult.PossibleWins[i]}";
				Buttons[i].PostStateMachineEvent(buttonState);
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Swaps entries so PossibleWins lines up with the buttons: [2, 5, 10] with InnerChoice 1
		/// and selected 2 becomes [2, 10, 5], so button 2 keeps x5 and the value it displaced moves
		/// to index 1.
		/// </summary>
		private void ReorderPossibleWins(ScatterResponse clickResult, int selectedIndex) {
			var win = clickResult.PossibleWins[selectedIndex];
			clickResult.PossibleWins[selectedIndex] = clickResult.PossibleWins[clickResult.InnerChoice];
			clickResult.PossibleWins[clickResult.InnerChoice] = win;
		}
		
		private string GetWinSate(ScatterGameBoostItem boostItem) {
			return boostItem == null ? "win" : Slot166BoostsHelper.GetBoostId(boostItem.BoostType, boostItem.BoostValue);
		}

		/// <summary>
		/// Fire-and-forget auto-close with no dispose check of its own; it relies on the guard in
		/// OnFinished.
		/// </summary>
		private async void WaitForClose() {
			await GameTimer.Wait(CloseDuration);
			OnFinished();
		}

		private void OnFinished() {
			// Prevents a second close when both the close button and the timer fire, or after
			// disposal.
			if(_isFinished || IsDisposed) return;
			_isFinished = true;

			_bgSounds.PostStateMachineEvent("stop");
			Close();
		}
	}
}
