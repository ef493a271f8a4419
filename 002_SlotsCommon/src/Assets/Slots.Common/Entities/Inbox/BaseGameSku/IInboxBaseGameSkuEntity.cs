/*
 * Inbox entity that adds an asset id, a machine id and a machine-ready flag.
 */
namespace Slots.Common.Entities.Inbox.BaseGameSku
{
    public interface IInboxBaseGameSkuEntity : IInboxEntity
    {
        long AssetId { get; }
        int MachineId { get; }
        bool MachineReady { get; }
    }
}
