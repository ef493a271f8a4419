/*
 * Adapts an ILevelUpdateProcessorStrategy to the SpinResponseAsyncProcessorBase contract. Each of
 * the three abstract hooks forwards unchanged to the strategy. Injecting a different strategy
 * therefore swaps both the mode choice and the level update work. The cancellation check stays in
 * the base class ProcessAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Shared.Slot.AsyncCommunication.SpinProcessors
{
    /// <summary>
    /// Обработка обновления информации об уровне пользователя
    /// </summary>
    public class LevelUpdateProcessor : SpinResponseAsyncProcessorBase
    {
        private readonly ILevelUpdateProcessorStrategy _levelUpdateProcessorStrategy;

        public LevelUpdateProcessor(ILevelUpdateProcessorStrategy levelUpdateProcessorStrategy)
        {
            _levelUpdateProcessorStrategy = levelUpdateProcessorStrategy;
        }

        protected override bool IsAsync(AsyncFlowModel response)
        {
            return _levelUpdateProcessorStrategy.IsAsync(response);
        }

        protected override Task ProcessSyncModeAsync(SpinResponse response, CancellationToken token)
        {
            return _levelUpdateProcessorStrategy.ProcessSyncModeAsync(response, token);
        }

        protected override Task ProcessAsyncModeAsync(CancellationToken token)
        {
            return _levelUpdateProcessorStrategy.ProcessAsyncModeAsync(token);
        }
    }
}
