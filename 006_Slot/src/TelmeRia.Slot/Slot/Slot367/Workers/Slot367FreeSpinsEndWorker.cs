/*
 * Runs when free spins end. It takes the accumulated free-spins win from the current response,
 * credits it to the session's coins, and publishes a win event with that amount in both fields. It
 * completes synchronously.
 */
using TelmeRia.Core.ReelNetAPI;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot367.Model;

namespace TelmeRia.Slot.Slot.Slot367.Workers
{
    public class Slot367FreeSpinsEndWorker : IWorker
    {
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameSession _gameSession;

        public Slot367FreeSpinsEndWorker(IEventAggregator eventAggregator,
            IResponseProvider<Slot367MaasSpinModel> responseProvider, IGameSession gameSession)
        {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _gameSession = gameSession;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The value is read once, so the amount credited and the amount in the event are
            // always the same.
            var accumulatedWin = _responseProvider.Current.FreeSpinAccumulatedWin;
            _gameSession.AddToCoinsFromSlot(accumulatedWin);
            _eventAggregator.SendMessage(new SlotEvents.Win(accumulatedWin, accumulatedWin));
            return Task.CompletedTask;
        }
    }
}
