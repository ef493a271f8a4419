/*
 * Returns the slot from respins to the regular engine when the respin round ends. It shows the
 * respin win, sends the End event and awaits the end popup. It then resets background, jackpot
 * anticipation, jackpot panel, sticky icons and reels before awaiting the switch to the regular
 * engine index from config. Afterwards the footer leaves respin mode, may show the free spin win
 * again, credits the respin win to the session coins and goes idle.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Background;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Controller;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins;
using TelmeRia.Slot.Slot.Slot401.Model;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.Workers
{
  public class Slot401EndOfReSpinsWorker : IWorker
  {
    private readonly IEventAggregator _eventAggregator;
    private readonly ISpinStopFooter _footer;
    private readonly IMultiModeSlotSwitcher _slotSwitcher;
    private readonly IFakeReelsController _fakeReels;
    private readonly IReSpinsEndPopupController _reSpinsEndController;
    private readonly Slot401ParamsConfig _paramsConfig;
    private readonly Slot401StickyCoinController _stickyCoinController;
    private readonly Slot401ReSpinReelStateController _reSpinReelStateController;
    private readonly IResponseProvider<Slot401MaasSpinModel> _responseProvider;
    private readonly Slot401BackgroundController _backgroundController;
    private readonly IActiveJackpotPanelController _jackpotPanel;
    private readonly ISocialJackpotItemAnticipationController _socialJackpotController;
    private readonly IGameSession _gameSession;

    public Slot401EndOfReSpinsWorker(
      IEventAggregator eventAggregator,
      ISpinStopFooter footer,
      IMultiModeSlotSwitcher slotSwitcher,
      IFakeReelsController fakeReels,
      IReSpinsEndPopupController reSpinsEndController,
      Slot401ParamsConfig paramsConfig,
      Slot401StickyCoinController stickyCoinController,
      Slot401ReSpinReelStateController reSpinReelStateController,
      IResponseProvider<Slot401MaasSpinModel> responseProvider,
      Slot401BackgroundController backgroundController,
      IActiveJackpotPanelController jackpotPanel,
      ISocialJackpotItemAnticipationController socialJackpotController,
      IGameSession gameSession
      )
    {
      _eventAggregator = eventAggregator;
      _footer = footer;
      _slotSwitcher = slotSwitcher;
      _fakeReels = fakeReels;
      _reSpinsEndController = reSpinsEndController;
      _paramsConfig = paramsConfig;
      _stickyCoinController = stickyCoinController;
      _reSpinReelStateController = reSpinReelStateController;
      _responseProvider = responseProvider;
      _backgroundController = backgroundController;
      _jackpotPanel = jackpotPanel;
      _socialJackpotController = socialJackpotController;
      _gameSession = gameSession;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
      _footer.ToBusyStop();
      // The win update is not awaited, so End and the popup follow at once. The value read assumes
      // the response carries a respin accumulated win.
      _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(_responseProvider.Current.ReSpinAccumulatedWin!.Value));
      _eventAggregator.SendMessage<End>();
      await _reSpinsEndController.ShowPopupAsync(token);
      
      _backgroundController.ChangeBackground();
      // The anticipation is disabled and the base game jackpot panel enabled, undoing the respin
      // panel chosen when respins began.
      _socialJackpotController.Disable();
      _jackpotPanel.EnableStaticPanel("BaseGame");
      // Sticky icons are cleared and the main engine reels refilled with regular icons before the
      // switch, so the regular engine already holds regular icons when the switch reaches it.
      _stickyCoinController.ClearStickyIcons();
      _fakeReels.UpdateFakeReels();
      _reSpinReelStateController.FillMainEngineReelWithRandomRegularIcons();
      
      await _slotSwitcher.SwitchAsync(_paramsConfig.RegularEngineIndex, token);
      
      _footer.SetReSpinMode(false);

      // A current or total free spin count above zero sends the free spin accumulated win to the
      // footer. With both at zero, the footer keeps the respin win sent earlier.
      if (_responseProvider.Current.CurrentFreeSpinCount > 0 || _responseProvider.Current.TotalFreeSpinCount > 0)
      {
        _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(_responseProvider.Current.FreeSpinAccumulatedWin));        
      }
      
      // Crediting happens last, after the engine switch, with the same respin total shown at the
      // start.
      _gameSession.AddToCoinsFromSlot(_responseProvider.Current.ReSpinAccumulatedWin!.Value);
      _footer.ToIdleSpin();
    }
  }
}
