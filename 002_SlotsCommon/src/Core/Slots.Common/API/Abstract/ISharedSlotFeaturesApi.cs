/*
 * Declares one cancellable call checking whether a machine, given by id, has an active shared
 * feature.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API.Model.Machine.Rewards;

namespace Slots.Common.API.Abstract
{
    public interface ISharedSlotFeaturesApi
    {
        Task<SharedSlotActiveFeatureResponse> SlotHasActiveFeatureAsync(int machineId, CancellationToken token);
    }
}
