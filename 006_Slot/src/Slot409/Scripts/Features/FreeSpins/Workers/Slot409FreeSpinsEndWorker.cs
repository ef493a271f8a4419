/*
 * Ends free spins by switching back to the regular mode, returning the free-spin mode's reel
 * background to its default state, refreshing the bowl progress and restoring the base-game icons.
 * After that, when the balance in the current response is higher than the session's coins, it
 * sends a Win event for the larger of the spin win and the accumulated free-spin win.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Icons;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Progressive;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot409.Features.FreeSpins.Workers
{
  public class Slot409FreeSpinsEndWorker : IWorker
  {
    private readonly DefaultMultiModeSlotSwitcher _switcher;
    private readonly Slot409ReelBackgroundController _reelBackgroundController;
    private readonly ISlot409IconsReplacer _iconsReplacer;
    private readonly IGameSession _gameSession;
    private readonly IResponseProvider<Slot409MaasSpinModel> _responseProvider;
    private readonly Slot409BowlProgressiveController _bowlController;
    private readonly Slot409SwitcherConfig _switcherConfig;
    private readonly IEventAggregator _eventAggregator;

    public Slot409FreeSpinsEndWorker(DefaultMultiModeSlotSwitcher switcher,
      Slot409ReelBackgroundController reelBackgroundController, ISlot409IconsReplacer iconsReplacer,
      IGameSession gameSession, IResponseProvider<Slot409MaasSpinModel> responseProvider,
      Slot409BowlProgressiveController bowlController, Slot409SwitcherConfig switcherConfig,
      IEventAggregator eventAggregator)
    {
      _switcher = switcher;
      _reelBackgroundController = reelBackgroundController;
      _iconsReplacer = iconsReplacer;
      _gameSession = gameSession;
      _responseProvider = responseProvider;
      _bowlController = bowlController;
      _switcherConfig = switcherConfig;
      _eventAggregator = eventAggregator;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
      await _switcher.SwitchAsync(_switcherConfig.RegularSlotMode, token);
      // Uses FreeSpinSlotMode, not RegularSlotMode, because this resets the same background that
      // the begin and recovery workers set to giant.
      _reelBackgroundController.ShowDefaultState(_switcherConfig.FreeSpinSlotMode);
      _bowlController.SetProgress();
      _iconsReplacer.SetBaseGameIcons();

      // This is null when there is no current response, and a comparison with null is false, so no
      // Win event is sent then. Example: a response balance of 1500 against 1200 session coins
      // sends the event, while equal balances do not.
      var responseBalance = _responseProvider.Current?.BalanceInCoins;
      var gameSessionBalance = _gameSession.CurrentCoins;
      if (responseBalance > gameSessionBalance)
      {
        // Example: WinAmount 50 and FreeSpinAccumulatedWin 400 give 400, which is passed as both
        // values of the Win event.
        var amount = System.Math.Max(_responseProvider.Current.WinAmount,
          _responseProvider.Current.FreeSpinAccumulatedWin);
        _eventAggregator.SendMessage(new TelmeRia.Shared.Slot.Events.SlotEvents.Win(amount, amount));
      }
    }
  }
}
