/*
 * Keeps the latest free-spins amount from the spin responses and shows it in the footer while free
 * spins run. Initialize subscribes to the slot state's free-spins start and stop events and to the
 * request state's entry event. Each request entry overwrites FreeSpinsAmount. The start event
 * writes the response's amount into the footer total-win text and shows the free-spins texts, and
 * the stop event hides them. Run later animates the footer total win to the stored amount.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins {
  public class Slot369FreeSpinsTotalWinAnimationComponent : SlotComponent {
    private readonly IStageHolder _stageHolder;
    private readonly IFooterWithTotalWin _footer;
    private readonly IFaceliftFeatureChecker _faceliftFeatureChecker;
    private SlotStateProvider _slotState;
    private readonly IFooterWinAmountController _totalWinController;

    public bool EnableSpinOnMaxBetPressed => !_faceliftFeatureChecker.FaceliftEnabled();
    public double FreeSpinsAmount { get; set; }

    public Slot369FreeSpinsTotalWinAnimationComponent(
      IStageHolder stageHolder,
      IFooterWithTotalWin footer,
      IFaceliftFeatureChecker faceliftFeatureChecker,
      SlotStateProvider slotState,
      IFooterWinAmountController totalWinController
    ) {
      FreeSpinsAmount = 0;

      _stageHolder = stageHolder;
      _footer = footer;
      _faceliftFeatureChecker = faceliftFeatureChecker;
      _slotState = slotState;
      _totalWinController = totalWinController;
    }

    public override void Initialize() {
      base.Initialize();

      // The constructor's slot state is replaced here by the environment's instance, so
      // Unsubscribe removes the handlers from the same object they were added to.
      _slotState = MachineEnvironment.SlotState;
      _slotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
      _slotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;
      GameStateMachine.MakeRequest.ParamedEntered += MakeRequestOnParamedEntered;
    }

    public override void Unsubscribe() {
      _slotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpins;
      _slotState.StopGeneralFreeSpins -= OnStopGeneralFreeSpins;

      // The request-state handler is removed only when a state machine is present; the slot-state
      // handlers are removed unconditionally.
      if (GameStateMachine != null) {
        GameStateMachine.MakeRequest.ParamedEntered -= MakeRequestOnParamedEntered;
      }

      base.Unsubscribe();
    }

    /// <summary>
    /// A null current response leaves the previously stored amount unchanged.
    /// </summary>
    private void MakeRequestOnParamedEntered(SpinResponse current, SpinResponse previous) {
      if (current == null) {
        return;
      }

      FreeSpinsAmount = current.FreeSpinsAmount;
    }

    private void OnStopGeneralFreeSpins(SpinResponse spinResponse) {
      if (_footer != null) {
        _footer.SetActiveFreeSpinsTexts(false);
      }
    }

    private void OnStartGeneralFreeSpins(SpinResponse spinResponse) {
      if (spinResponse != null) {
        // The text is set before the free-spins texts are shown, so the new amount is in place
        // when they appear.
        _footer.TotalWinText.TextRenderer.Text = spinResponse.FreeSpinsAmount.ToCommaSeparatedString();

        _footer.SetActiveFreeSpinsTexts(true);
      }
    }

    public void Run(Awaiter<bool> awaiter) {
      if (_slotState.IsRegularFreespins) {
        var response = LastResponse;
        // The animation starts only during regular free spins, and only if this spin won something
        // or carries a positive minimal free-spins win.
        if ((response.WinAmount > 0) || (response.FreeSpinsMinimalWin > 0)) {
          var token = _stageHolder.CurrentStage.StageCancellationToken;
          // The cast drops any fraction (12.9 becomes 12). The animation is tied to the current
          // stage's cancellation token, so it is cancelled along with that stage.
          _totalWinController.SetAmountAsync((long)FreeSpinsAmount, 1000, token);
        }
      }
    }
  }
}
