/*
 * Machine-feature inbox entity that also carries the id of a collectable bonus.
 */
namespace Slots.Common.Entities.Inbox.MachineFeatures.Collectible
{
    public interface ICollectableInboxMachineFeatureEntity : IInboxMachineFeatureEntity
    {
        int CollectableBonusId { get; }
    }
}
