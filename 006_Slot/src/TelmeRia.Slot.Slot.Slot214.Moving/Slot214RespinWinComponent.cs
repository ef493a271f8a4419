/*
 * Shows a popup with the collapsing win when the walking wild feature ends, then credits that win.
 * Initialize creates the popup controller and fetches the WalkingWildActive condition. On each
 * spin, Run compares the previous and current responses against that condition. When the feature
 * has just ended, it builds the popup, picks a page from the top cells of reels 0 and 5, shows it,
 * and sends the win and balance messages.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Shared.Slot.Events;
using System;

namespace TelmeRia.Slot.Slot.Slot214.Moving {
	internal class Slot214RespinWinComponent : SlotComponent, IRunnerComponent {
		private readonly IConditionProvider _conditionProvider;
		private const int HerPageId = 0;
		private const int HisPageId = 1;
		private const int BothPageId = 2;
		private ICondition<SpinResponse> _condition;
		private SlotPopupController _slotPopupController;

		public Slot214RespinWinComponent(IConditionProvider conditionProvider) {
			_conditionProvider = conditionProvider;
		}

		public override void Initialize() {
			base.Initialize();
			_slotPopupController =
				new SlotPopupController(MachineEnvironment.EventAggregator);
			_condition = _conditionProvider.GetCondition<ICondition<SpinResponse>>(Slot214Constants.WalkingWildActive);
		}

		public async void Run(Awaiter<bool> awaiter) {
			// Run returns early when there is no collapsing win, when the previous response had
			// free spins, or when the feature did not end on this spin. A null previous response
			// does not cause the early return on its own, because the lifted comparison is false.
			if (CurrentResponse.CollapsingWinAmount <= 0d || PreviousResponse?.FreeSpins.Count > 0 || !IsWalkingWildEnd()) {
				return;
			}
			// The added reference holds the runner until the popup closes, and the Release below
			// balances it.
			awaiter.AddRef();
			try {
				var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot214RespinsWinPopup>();
				
				popup.SetWin(CurrentResponse.CollapsingWinAmount);
				popup.SetPage(GetActivePageId());
				
				await _slotPopupController.ShowAsyncV3(popup);
			} catch (OperationCanceledException) {
			}
			// This runs even when the popup was cancelled, so the win is still credited.
			UpdateBalance(CurrentResponse.CollapsingWinAmount);
			awaiter.Release();
		}

		private void UpdateBalance(long winAmount) {
			MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.Win(winAmount));
			MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.UpdateUserBalance(winAmount));
		}
		
		private bool IsWalkingWildEnd() {
			// True only on the spin where the condition held for the previous response and no
			// longer holds for the current one.
			return _condition.IsSatisfied(PreviousResponse) && !_condition.IsSatisfied(CurrentResponse);
		}
		
		/// <summary>
		/// Checks the top cell of reel 0 and then of reel 5 for Sticky: reel 0 gives page 0,
		/// otherwise reel 5 gives page 1, otherwise page 2.
		/// </summary>
		private int GetActivePageId() {
			if (CurrentResponse.ViewReels[0][0] == (int)Slot214.SlotIcons.Sticky) {
				return HerPageId;
			}

			if (CurrentResponse.ViewReels[5][0] == (int)Slot214.SlotIcons.Sticky) {
				return HisPageId;
			}
			
			return BothPageId;
		}
	}
}
