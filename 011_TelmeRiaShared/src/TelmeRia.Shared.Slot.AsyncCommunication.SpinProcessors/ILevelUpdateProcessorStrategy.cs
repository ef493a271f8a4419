/*
 * IsAsync reads an AsyncFlowModel and returns a bool; alongside it are separate sync-mode and
 * async-mode processing methods and an UpdateLevelInfo that takes a LevelUpdateModel.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Model;
using TelmeRia.Shared.Managers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.AsyncCommunication.SpinProcessors
{
    public interface ILevelUpdateProcessorStrategy
    {
        bool IsAsync(AsyncFlowModel model);

        Task ProcessSyncModeAsync(SpinResponse response, CancellationToken token);

        /// <summary>
        /// Takes no response, unlike the sync-mode method, so whatever it processes has to come
        /// from the implementation's own state.
        /// </summary>
        Task ProcessAsyncModeAsync(CancellationToken token);

        void UpdateLevelInfo(LevelUpdateModel model);
    }
}
