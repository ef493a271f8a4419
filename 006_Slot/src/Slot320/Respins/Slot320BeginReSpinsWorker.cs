/*
 * Starts a respins round. It sets the footer to busy stop, resets the footer win only for a first
 * respins entry, turns on respin mode and broadcasts Start. It then clears bonus state and reels
 * and shows the carried-in win. It awaits the start popup, then awaits the switch to the bonus
 * reels engine. Only after the switch does it initialise the respins counter and run the current
 * slot action.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot320.BonusReel;
using TelmeRia.Slot.Slot.Slot320.RespinsCounter;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot320.Respins
{
  public class Slot320BeginReSpinsWorker : IWorker
  {
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Slot320BonusStateProvider _bonusStateProvider;
    private readonly ISpinStopFooter _footer;

    private readonly DefaultMultiModeSlotSwitcher _slotSwitcher;
    private readonly IReSpinsStartPopupController _startPopupController;
    private readonly Slot320ReSpinsReelStateController _reSpinsReelStateController;
    private readonly ISlotActionProvider _actionProvider;
    private readonly IFramePulse _framePulse;
    private readonly Slot320RespinsCounterController _respinsCounterController;
    private readonly Slot320CustomConfig _customConfig;
    private readonly IEventAggregator _eventAggregator;

    public Slot320BeginReSpinsWorker(
      IResponseProvider<SpinResponse> responseProvider,
      Slot320BonusStateProvider bonusStateProvider,
      ISpinStopFooter footer,
      DefaultMultiModeSlotSwitcher slotSwitcher,
      IReSpinsStartPopupController startPopupController,
      Slot320ReSpinsReelStateController reSpinsReelStateController,
      ISlotActionProvider actionProvider,
      IFramePulse framePulse,
      Slot320RespinsCounterController respinsCounterController,
      Slot320CustomConfig customConfig,
      IEventAggregator eventAggregator)
    {
      _responseProvider = responseProvider;
      _bonusStateProvider = bonusStateProvider;
      _footer = footer;
      _slotSwitcher = slotSwitcher;
      _startPopupController = startPopupController;
      _reSpinsReelStateController = reSpinsReelStateController;
      _actionProvider = actionProvider;
      _framePulse = framePulse;
      _respinsCounterController = respinsCounterController;
      _eventAggregator = eventAggregator;
      _customConfig = customConfig;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
      _footer.ToBusyStop();

      // ResetWin runs only when IsFirstRespins holds. SetWin below runs in every case and
      // overwrites whatever the footer showed.
      if (IsFirstRespins())
      {
        _footer.ResetWin();
      }

      _footer.SetReSpinMode(true);

      _eventAggregator.SendMessage<Start>();

      _bonusStateProvider.CleanState();
      _reSpinsReelStateController.CleanReels();
      _reSpinsReelStateController.CleanBonusReel();
      _reSpinsReelStateController.UpdateState();
      // The footer win is the largest of WinAmount, FreeSpinsAmount and CollapsingWinAmount, with
      // fractions dropped. For example, 12.7, 40.0 and 0 shows 40.
      var rsWinAmount = Math.Max(_responseProvider.Current.WinAmount, _responseProvider.Current.FreeSpinsAmount);
      rsWinAmount = Math.Max(rsWinAmount, _responseProvider.Current.CollapsingWinAmount);
      _footer.SetWin((long)Math.Truncate(rsWinAmount));

      // The popup is awaited before the engine switch, so the bonus reels appear only after the
      // popup task completes.
      await _startPopupController.ShowPopupAsync(token);
      await _slotSwitcher.SwitchAsync((int)ReelsEngineIndexes.Bonus, token);
      // Free spin mode is turned off on the footer after the bonus engine is active.
      _footer.SetFreeSpinMode(false);

      // InitCounter precedes the awaited slot action, and the worker completes only when that
      // action does.
      _respinsCounterController.InitCounter();
      await _framePulse.StartActionAsync(_actionProvider.GetAction(), token);
    }

    /// <summary>
    /// True only when the response has no free spins and its view reels contain at least one
    /// configured respin trigger icon. A non-empty FreeSpins list always makes this false.
    /// </summary>
    private bool IsFirstRespins()
    {
      var isEmpty = _responseProvider.Current.FreeSpins.Count == 0;
      var haveRsIcons = _responseProvider.Current.ViewReels.Find(_customConfig.RespinTriggerIcons).Any();

      return isEmpty && haveRsIcons;
    }
  }
}
