/*
 * Builds a GameFeatureManager from a cancellation token alone, whereas
 * ISharedSlotBetFeatureManagerInitializer takes bet values.
 */
using TelmeRia.Shared.Managers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.SharedSlot.Environment.Legacy
{
    public interface ISharedSlotGameFeatureManagerBuilder
    {
        Task<GameFeatureManager> BuildFeatureManagerAsync(CancellationToken token);
    }
}
