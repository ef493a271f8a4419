/*
 * Restores a running respins round without a start popup. It switches to the bonus engine
 * synchronously, clears bonus state, turns on respin mode and broadcasts Start. It then rebuilds
 * the reels through RecoverReels, updates state and initialises the counter. The footer win and
 * sticky icons are restored last, and the returned task is the sticky icons task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot320.BonusReel;
using TelmeRia.Slot.Slot.Slot320.RespinsCounter;
using TelmeRia.Slot.Slot.Slot320.StickyFeature;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot320.Respins
{
  public class Slot320RespinsRecoveryWorker : IWorker
  {
    private readonly ISpinStopFooter _footer;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Slot320BonusStateProvider _bonusStateProvider;
    private readonly DefaultMultiModeSlotSwitcher _slotSwitcher;
    private readonly Slot320ReSpinsReelStateController _reSpinsReelStateController;
    private readonly Slot320StickyIconsController _stickyIconsController;
    private readonly Slot320RespinsCounterController _respinsCounterController;
    private readonly IEventAggregator _eventAggregator;

    public Slot320RespinsRecoveryWorker(
      ISpinStopFooter footer,
      IResponseProvider<SpinResponse> responseProvider,
      Slot320BonusStateProvider bonusStateProvider,
      DefaultMultiModeSlotSwitcher slotSwitcher,
      Slot320ReSpinsReelStateController reSpinsReelStateController,
      Slot320StickyIconsController stickyIconsController,
      Slot320RespinsCounterController respinsCounterController,
      IEventAggregator eventAggregator)
    {
      _footer = footer;
      _responseProvider = responseProvider;
      _bonusStateProvider = bonusStateProvider;
      _slotSwitcher = slotSwitcher;
      _reSpinsReelStateController = reSpinsReelStateController;
      _stickyIconsController = stickyIconsController;
      _respinsCounterController = respinsCounterController;
      _eventAggregator = eventAggregator;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
      // Unlike the begin worker, the switch is immediate rather than awaited.
      _slotSwitcher.Switch((int)ReelsEngineIndexes.Bonus);

      _bonusStateProvider.CleanState();

      _footer.SetReSpinMode(true);
      _eventAggregator.SendMessage<Start>();

      _reSpinsReelStateController.CleanBonusReel();
      // RecoverReels takes the place of the CleanReels call used when respins begin; the bonus
      // reel is still cleaned first.
      _reSpinsReelStateController.RecoverReels();
      _reSpinsReelStateController.UpdateState();
      _respinsCounterController.InitCounter();
      // Only CollapsingWinAmount and FreeSpinsAmount are compared here; WinAmount is not
      // considered. For example, 30 and 12 shows 30.
      var rsWinAmount = Math.Max(_responseProvider.Current.CollapsingWinAmount, _responseProvider.Current.FreeSpinsAmount);
      _footer.SetWin((long)Math.Truncate(rsWinAmount));

      // Returning this task makes the worker complete once icons are stuck, and the token is
      // passed through.
      return _stickyIconsController.StickIconsAsync(token);
    }
  }
}
