/*
 * Rebuilds the free-spins view from the stored start-game response. It switches to the free-spins
 * background and sets the spin counter and the repeated-prize text. It then announces the round
 * start with the accumulated win through the event aggregator, and returns the repeated-prize win
 * animation task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot383.Footer;
using TelmeRia.Slot.Slot.Slot383.Model;
using Slots.Common;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins
{
    public class Slot383FreeSpinRecoveryWorker : IWorker
    {
        public Slot383FreeSpinRecoveryWorker(
            IEventAggregator eventAggregator,
            Slot383FreeSpinsCounterController spinsCounterController,
            IResponseProvider<Slot383MaasStartGameModel> responseProvider,
            ISlotSwitcherController slotSwitcherController,
            Slot383RepeatedPrizeController repeatedPrizeController)
        {
            _eventAggregator = eventAggregator;
            _spinsCounterController = spinsCounterController;
            _responseProvider = responseProvider;
            _slotSwitcherController = slotSwitcherController;
            _repeatedPrizeController = repeatedPrizeController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _slotSwitcherController.SwitchToFreeSpins();

            // Reads Current with no null check, so a start-game response with FreeSpins data must
            // already be stored. The amount is shown as is, without the minus one that
            // Slot383FreeSpinsCounterComponent applies on each request.
            _spinsCounterController.SetValue(_responseProvider.Current.FreeSpins.CurrentFreeSpinAmount);
            // Unlike Slot383BeginFreeSpinsWorker, a zero prize is not replaced by an empty string
            // here.
            _repeatedPrizeController.SetPrize(_responseProvider.Current.AccumulatedCoinsRepeatPrize.ToCommaSeparatedString());
            _eventAggregator.SendMessage(
                new Slot383FreeSpinsEvent.Started(_responseProvider.Current.AccumulatedWin));
            // The worker does not await the animation itself; its caller awaits the returned task.
            return _repeatedPrizeController.WinAsync(token);
        }

        private readonly IEventAggregator _eventAggregator;
        private readonly Slot383FreeSpinsCounterController _spinsCounterController;
        private readonly IResponseProvider<Slot383MaasStartGameModel> _responseProvider;
        private readonly ISlotSwitcherController _slotSwitcherController;
        private readonly Slot383RepeatedPrizeController _repeatedPrizeController;
    }
}
