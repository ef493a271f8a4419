/*
 * Finishes a respins round and returns to the main reels. It busy-stops the footer, broadcasts
 * End, then awaits the end popup and the switch to the main engine. Next it copies the next respin
 * mode id into the current response and clears and hides the respins counter. The
 * HasNextReSpinsSession condition decides whether the free spins counter is hidden, footer free
 * spin mode is restored and the collapsing win is credited to the session. Last it broadcasts
 * BonusFinished, animates a positive summary win, leaves respin mode and idles the footer.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot320.RespinsCounter;
using Slots.Common;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot320.Respins
{
  public class Slot320EndOfReSpinsWorker : IWorker
  {
    /// <summary>
    /// Passed as the animation duration to SetAmountAsync when the summary win is shown.
    /// </summary>
    private const int WinBoxAnimationDuration = 1000;

    private readonly IGameSession _session;
    private readonly IEventAggregator _eventAggregator;
    private readonly ISpinStopFooter _footer;
    private readonly ISlotStateProvider _slotState;
    private readonly IFooterWinAmountController _footerFreeSpinsTotalWinController;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IReSpinsEndPopupController _reSpinsEndController;
    private readonly DefaultMultiModeSlotSwitcher _slotSwitcher;
    private readonly Slot320RespinsCounterController _respinsCounterController;
    private readonly Slot290CounterController _fsCounterController;

    private readonly ICondition _hasNextRsSession;

    public Slot320EndOfReSpinsWorker(
      IEventAggregator eventAggregator,
      IConditionProvider conditionProvider,
      ISpinStopFooter footer,
      ISlotStateProvider slotState,
      IFooterWinAmountController footerFreeSpinsTotalWinController,
      IResponseProvider<SpinResponse> responseProvider,
      IReSpinsEndPopupController reSpinsEndController,
      DefaultMultiModeSlotSwitcher slotSwitcher,
      Slot320RespinsCounterController respinsCounterController,
      Slot290CounterController fsCounterController,
      IGameSession session)
    {
      _eventAggregator = eventAggregator;
      _footer = footer;
      _slotState = slotState;
      _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
      _responseProvider = responseProvider;
      _reSpinsEndController = reSpinsEndController;
      _slotSwitcher = slotSwitcher;
      _respinsCounterController = respinsCounterController;
      _fsCounterController = fsCounterController;
      _session = session;

      // The condition is looked up by name once and evaluated on each run.
      _hasNextRsSession = conditionProvider.GetCondition<ICondition>("HasNextReSpinsSession");
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
      var lastResponse = _responseProvider.Previous;
      var currentResponse = _responseProvider.Current;

      _footer.ToBusyStop();
      _eventAggregator.SendMessage<TelmeRia.Slot.Events.RespinEvents.End>();

      await _reSpinsEndController.ShowPopupAsync(token);
      await _slotSwitcher.SwitchAsync((int)ReelsEngineIndexes.Main, token);

      // A non-null result overwrites ReSpinModeId on the current response object itself. A null
      // result leaves it unchanged.
      NextRespinModeIdItem nextReSpinModeId = currentResponse.GetNextReSpinModeId();
      if (nextReSpinModeId != null)
      {
        currentResponse.ReSpinModeId = nextReSpinModeId.nextRespinModeId;
      }

      _respinsCounterController.ClearCounter();

      _respinsCounterController.Hide();

      // The condition is read once, after the engine switch, and the result is reused by all three
      // checks below.
      var hasReSpinSession = _hasNextRsSession.IsSatisfied();

      if (!hasReSpinSession)
      {
        _fsCounterController.Hide();
      }

      if (currentResponse.FreeSpins.Count > 0)
      {
        // UpdateCount receives the FreeSpins count, the total free spins and the increasing
        // multiplier plus one. For example, 5 entries, 10 total and multiplier 1 sends (5, 10, 2).
        var updateFreeSpinsCountEvent =
          new UpdateCount(
            currentResponse.FreeSpins.Count,
            currentResponse.TotalFreeSpins,
            currentResponse.IncreasingFreeSpinMultiplier + 1);
        _eventAggregator.SendMessage(updateFreeSpinsCountEvent);
        if (!hasReSpinSession)
        {
          _footer.SetFreeSpinMode(true);
        }
      }

      // The collapsing win is added to session coins only when the slot is outside free spins and
      // no further respins session follows.
      if (!_slotState.IsFreespins && !hasReSpinSession)
      {
        _session.AddToCoinsFromSlot(currentResponse.CollapsingWinAmount);
      }

      _eventAggregator.SendMessage<Shared.Slot.Events.SlotEvents.BonusFinished>();

      // Uses the same max-of-three rule as the respin workers, truncated. A result of 0 skips the
      // animation entirely, and 99.9 is shown as 99.
      var summaryWin = Math.Max(currentResponse.WinAmount, currentResponse.FreeSpinsAmount);
      summaryWin = Math.Max(summaryWin, currentResponse.CollapsingWinAmount);
      if (summaryWin > 0)
      {
        await _footerFreeSpinsTotalWinController
          .SetAmountAsync((long)Math.Truncate(summaryWin), WinBoxAnimationDuration, token);
      }

      _footer.SetReSpinMode(false);
      _footer.ToIdleSpin();

      // Reset runs whether or not an amount was animated.
      _footerFreeSpinsTotalWinController.Reset();
    }
  }
}
