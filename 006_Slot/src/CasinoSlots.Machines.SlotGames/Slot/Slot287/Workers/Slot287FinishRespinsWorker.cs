/*
 * Closes a respin round. It releases the sticky icons and publishes a respin end event with the
 * respin win alone. It then publishes a slot win that also includes the jackpot win, so the first
 * event and the total can differ. When the response holds no free spins, it also refills the game
 * field with random icons. All work is synchronous, and the returned task is already complete.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.Slot.Slot269.Chips;
using TelmeRia.Slot.Slot.Slot287.ReSpins;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287FinishRespinsWorker : IWorker {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot287RespinWinDataProvider _dataProvider;
        private readonly ISlot242StickyProcessor _stickyProcessor;
        private readonly IGameFieldModifier _gameFieldModifier;
        private readonly IEventPublisher _publisher;

        public Slot287FinishRespinsWorker(
            IResponseProvider<SpinResponse> response,
            Slot287RespinWinDataProvider dataProvider,
            IEventPublisher publisher, 
            ISlot242StickyProcessor stickyProcessor, 
            IGameFieldModifier gameFieldModifier) {

            _gameFieldModifier = gameFieldModifier;
            _stickyProcessor = stickyProcessor;
            _dataProvider = dataProvider;
            _publisher = publisher;
            _response = response;
        }

        public Task DoWorkAsync(CancellationToken token) {
            // Icons are unstuck before the events go out, so listeners see the field already
            // released.
            _stickyProcessor.UnStickIcons();
            long win = _dataProvider.GetRespinWin();
            _publisher.SendMessage(
                new TelmeRia.Slot.Events.RespinEvents.End()
                {
                    WinAmount = win,
                });

            // Example: a respin win of 300 with a jackpot win of 200 reports 300 in the end event
            // and 500 here, along with the response's free spins amount.
            _publisher.SendMessage(new SlotEvents.Win(win + _dataProvider.GetJackpotWin(), _response.Current.FreeSpinsAmount));
            // An empty free spins list means play returns to the base game, so the field gets
            // random icons; during free spins the field is left as it is.
            if(_response.Current.FreeSpins.Count == 0) {
                _gameFieldModifier.SetRandomIcons();
            }

            return Task.CompletedTask;
        }
    }
}
