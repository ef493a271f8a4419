/*
 * Inbox entity tied to a machine: asset and machine ids, a readiness flag, and the
 * MachineFeatureSetting it carries.
 */
using Slots.Common.MachinePurchase;

namespace Slots.Common.Entities.Inbox.MachineFeatures
{
    public interface IInboxMachineFeatureEntity : IInboxEntity
    {
        long AssetId { get; }
        int MachineId { get; }
        bool MachineReady { get; }
        MachineFeatureSetting MachineFeatureSetting { get; }
    }
}
