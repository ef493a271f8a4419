/*
 * Rebuilds an interrupted respin round from the start-game response when a session resumes. It
 * sets the footer busy, may restore the free spin win, swaps background, restores the tally,
 * enables the respin jackpot panel and clears the reels. It then awaits restoring the sticky icons
 * and the switch to the respin engine, and only then puts the footer into respin mode and sends
 * Start. Unlike a fresh round, no start popup is shown and the sticky icons are restored rather
 * than stuck.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Background;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Controller;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Tally;
using TelmeRia.Slot.Slot.Slot401.Model;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.Workers
{
  public class Slot401ReSpinsRecoveryWorker : IWorker
  {
    private readonly ISpinStopFooter _footer;
    private readonly IMultiModeSlotSwitcher _slotSwitcher;
    private readonly IEventAggregator _eventAggregator;
    private readonly IFakeReelsController _fakeReels;
    private readonly Slot401SwitcherConfig _switcherConfig;
    private readonly Slot401ReSpinReelStateController _reSpinReelStateController;
    private readonly Slot401StickyCoinController _stickyCoinController;
    private readonly Slot401TallyController _tallyController;
    private readonly IResponseProvider<Slot401MaasStartGameModel> _startGameResponseProvider;
    private readonly ICustomReSpinsIndicatorController _reSpinCounterController;
    private readonly Slot401BackgroundController _backgroundController;
    private readonly IActiveJackpotPanelController _jackpotPanel;

    public Slot401ReSpinsRecoveryWorker(
      ISpinStopFooter footer,
      IMultiModeSlotSwitcher slotSwitcher,
      IEventAggregator eventAggregator,
      IFakeReelsController fakeReels,
      Slot401SwitcherConfig switcherConfig,
      Slot401ReSpinReelStateController reSpinReelStateController,
      Slot401StickyCoinController stickyCoinController,
      Slot401TallyController tallyController,
      IResponseProvider<Slot401MaasStartGameModel> startGameResponseProvider,
      ICustomReSpinsIndicatorController reSpinCounterController,
      Slot401BackgroundController backgroundController,
      IActiveJackpotPanelController jackpotPanel
      )
    {
      _footer = footer;
      _slotSwitcher = slotSwitcher;
      _eventAggregator = eventAggregator;
      _fakeReels = fakeReels;
      _switcherConfig = switcherConfig;
      _reSpinReelStateController = reSpinReelStateController;
      _stickyCoinController = stickyCoinController;
      _tallyController = tallyController;
      _startGameResponseProvider = startGameResponseProvider;
      _reSpinCounterController = reSpinCounterController;
      _backgroundController = backgroundController;
      _jackpotPanel = jackpotPanel;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
      // The footer is made busy first, so it stays busy during the awaited restore steps below.
      _footer.ToBusySpin();

      SetWinAmountWhenNoSpinsLeftInFreeSpins();

      _backgroundController.ChangeBackground();
      
      RestoreTallyValue();

      _jackpotPanel.EnableStaticPanel("ReSpins");
      
      _fakeReels.UpdateFakeReels();
      // The reels are cleared with true here, while the fresh start path passes false.
      _reSpinReelStateController.ClearReels(true);
      _reSpinCounterController.ShowIndicator(false);
      
      // The sticky icons come back before the engine switch, so they are already in place when the
      // respin engine is selected.
      await _stickyCoinController.RestoreStickyIconsAsync(token);

      await _slotSwitcher.SwitchAsync(_switcherConfig.ReSpinMode, token);

      // The footer enters respin mode only after the switch, the reverse of the fresh start, where
      // it is the first step.
      _footer.SetReSpinMode(true);

      _eventAggregator.SendMessage<Start>();
    }

    /// <summary>
    /// Sends the accumulated win to the footer only when a free spin session existed, none of its
    /// spins remain and the win is nonzero. For example, a win of 5,000 with a total of 10 and a
    /// current count of 0 is sent, while a current count of 3, a total of 0 or a win of 0 returns
    /// early.
    /// </summary>
    private void SetWinAmountWhenNoSpinsLeftInFreeSpins()
    {
      if (_startGameResponseProvider.Current.AccumulatedWin == 0 ||
          _startGameResponseProvider.Current.TotalFreeSpinAmount == 0 ||
          _startGameResponseProvider.Current.FreeSpins.CurrentFreeSpinAmount > 0)
        return;
      _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(_startGameResponseProvider.Current.AccumulatedWin));
    }

    /// <summary>
    /// A null respin win means there is nothing to restore, so the tally is zeroed. RestoreValue
    /// adds to the tally's total, so the shown value equals the saved win only when the tally
    /// starts from zero.
    /// </summary>
    private void RestoreTallyValue()
    {
      if (_startGameResponseProvider.Current.ReSpinAccumulatedWin == null)
      {
        _tallyController.ResetValue();
        return;
      }
      _tallyController.RestoreValue(_startGameResponseProvider.Current.ReSpinAccumulatedWin!.Value);
    }
  }
}
