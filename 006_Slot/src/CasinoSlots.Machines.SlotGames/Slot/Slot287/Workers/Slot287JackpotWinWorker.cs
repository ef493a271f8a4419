/*
 * Plays the jackpot win when the respin data reports one. It starts the jackpot win animation,
 * waits for the jackpot popup to be shown with the amount, and then sends a respin update and a
 * slot win for that amount. Last, it holds for the configured post-jackpot delay on the frame
 * pulse. A zero or negative jackpot win skips all of this, and the task completes at once.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.Slot.Slot287.Jackpot;
using TelmeRia.Slot.Slot.Slot287.ReSpins;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287JackpotWinWorker : IWorker {
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly Slot287JackpotController _jackpotController;
        private readonly Slot287RespinWinDataProvider _dataProvider;
        private readonly Slot287RespinsConfig _respinConfig;
        private readonly IEventAggregator _eventAggregator;
        private readonly SlotStagePopupController _popups;
        private readonly IFramePulse _pulse;

        public Slot287JackpotWinWorker(
            Slot287JackpotController jackpotController,
            IResponseProvider<SpinResponse> spinResponse,
            Slot287RespinsConfig respinConfig,
            Slot287RespinWinDataProvider dataProvider,
            IEventAggregator eventAggregator,
            SlotStagePopupController popups,
            IFramePulse pulse) {

            _eventAggregator = eventAggregator;
            _jackpotController = jackpotController;
            _spinResponse = spinResponse;
            _respinConfig = respinConfig;
            _dataProvider = dataProvider;
            _pulse = pulse;
            _popups = popups;
        }

        public async Task DoWorkAsync(CancellationToken token) {
            var jackpotWin = _dataProvider.GetJackpotWin();
            // The amount is read once, so the popup, both events and the check all use the same
            // value.
            if (jackpotWin > 0) {
                _jackpotController.StartWinAnimation();
                // The popup is shown through the stage popup controller, which sets the win on the
                // popup instance before display and can be cut short by the token.
                await _popups.ShowNewPopupV3Async<Slot287JackpotPopup>((popup) => {
                    popup.SetWin(jackpotWin);
                }, token);

                // The events go out only after the popup task ends, so counters update after the
                // player has seen the jackpot.
                _eventAggregator.SendMessage(new RespinEvents.Update(jackpotWin));
                // The slot win here carries only the jackpot amount and the response's free spins
                // amount.
                _eventAggregator.SendMessage(new SlotEvents.Win(jackpotWin, _spinResponse.Current.FreeSpinsAmount));

                // The configured delay is converted to float for the delay action, and
                // cancellation ends the wait early.
                await _pulse.StartActionAsync(new DelayAction((float)_respinConfig.DelayAfterJackpotWin), token)
                    .WithCancellation(token);
            }
        }
    }
}
