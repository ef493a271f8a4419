/*
 * Worker step that reads the balance from the current spin model and applies it to the game
 * session.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369UpdateBalanceWorker : IWorker
    {
        private IResponseProvider<Slot369MaasSpinModel> _modelProvider;
        private IGameSession _session;

        public Slot369UpdateBalanceWorker(IResponseProvider<Slot369MaasSpinModel> modelProvider, IGameSession session)
        {
            _modelProvider = modelProvider;
            _session = session;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            long balance = _modelProvider.Current.BalanceInCoins;
            // The session's server balance is updated before the coins are added.
            _session.ServerBalance.Update(balance);
            long winningCoins = _modelProvider.Current.FreeSpinAccumulatedWin;

            // The coin balance from the model is passed here as well.
            _session.AddToCoinsFromSlot(balance);

            return Task.CompletedTask;
        }
    }
}
