/*
 * Adds the current response's CollapsingWinAmount to the session's coins and returns a completed
 * task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>The respins' win goes to the balance as they end (as slot 293's end).</summary>
    public class Slot278BalanceUpdateWorker : IWorker
    {
        private readonly IGameSession _session;
        private readonly IResponseProvider<SpinResponse> _response;

        public Slot278BalanceUpdateWorker(IGameSession session, IResponseProvider<SpinResponse> response)
        {
            _session = session;
            _response = response;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Reads Current directly, so a current response must be set when this worker runs.
            _session.AddToCoinsFromSlot(_response.Current.CollapsingWinAmount);
            return Task.CompletedTask;
        }
    }
}
