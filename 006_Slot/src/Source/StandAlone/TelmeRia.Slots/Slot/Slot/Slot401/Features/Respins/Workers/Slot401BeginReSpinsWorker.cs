/*
 * Moves the slot into respins. First it prepares the footer, reels, fake reels, tally and counter
 * indicator synchronously. It then awaits sticking the initial icons and the start popup, swaps
 * background and jackpot panel, awaits the switch to the respin engine and finally sends the Start
 * respin event. Every awaited step shares one token, so cancelling stops the sequence where it is
 * and the later steps, including Start, never run.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Background;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Controller;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Tally;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.Workers
{
  public class Slot401BeginReSpinsWorker : IWorker
  {
    private readonly ISpinStopFooter _footer;
    private readonly IMultiModeSlotSwitcher _slotSwitcher;
    private readonly IReSpinsStartPopupController _startPopupController;
    private readonly IFakeReelsController _fakeReels;
    private readonly Slot401SwitcherConfig _switcherConfig;
    private readonly Slot401ReSpinReelStateController _reSpinReelStateController;
    private readonly Slot401StickyCoinController _stickyCoinController;
    private readonly IEventAggregator _eventAggregator;
    private readonly Slot401TallyController _tallyController;
    private readonly ICustomReSpinsIndicatorController _reSpinCounterController;
    private readonly Slot401BackgroundController _backgroundController;
    private readonly IActiveJackpotPanelController _jackpotPanel;

    public Slot401BeginReSpinsWorker(
      ISpinStopFooter footer,
      IMultiModeSlotSwitcher slotSwitcher,
      IReSpinsStartPopupController startPopupController,
      IFakeReelsController fakeReels,
      Slot401SwitcherConfig switcherConfig,
      Slot401ReSpinReelStateController reSpinReelStateController,
      Slot401StickyCoinController stickyCoinController,
      IEventAggregator eventAggregator,
      Slot401TallyController tallyController,
      ICustomReSpinsIndicatorController reSpinCounterController,
      Slot401BackgroundController backgroundController,
      IActiveJackpotPanelController jackpotPanel
    )
    {
      _footer = footer;
      _slotSwitcher = slotSwitcher;
      _startPopupController = startPopupController;
      _fakeReels = fakeReels;
      _switcherConfig = switcherConfig;
      _reSpinReelStateController = reSpinReelStateController;
      _stickyCoinController = stickyCoinController;
      _eventAggregator = eventAggregator;
      _tallyController = tallyController;
      _reSpinCounterController = reSpinCounterController;
      _backgroundController = backgroundController;
      _jackpotPanel = jackpotPanel;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
      _footer.SetReSpinMode(true);
      // The footer enters respin mode and its win is reset before anything is shown, so the new
      // round starts from an empty win.
      _footer.ResetWin();
      _reSpinReelStateController.ClearReels(false);
      _fakeReels.UpdateFakeReels();
      // The tally must be zeroed here because the tally controller only ever adds. Any total left
      // from an earlier round would otherwise carry into this one.
      _tallyController.ResetValue();
      _reSpinCounterController.ShowIndicator(false);

      // Initial icons are stuck before the start popup is awaited. The background and jackpot
      // panel change only after the popup closes.
      await _stickyCoinController.StickInitialIconsAsync(token);
      await _startPopupController.ShowPopupAsync(token);

      _backgroundController.ChangeBackground();
      _jackpotPanel.EnableStaticPanel("ReSpins");

      await _slotSwitcher.SwitchAsync(_switcherConfig.ReSpinMode, token);
      
      // Start is sent only after the switch to the respin engine completes, so its listeners run
      // with the respin engine already selected.
      _eventAggregator.SendMessage<Start>();
    }
  }
}
