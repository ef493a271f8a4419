/*
 * Plain state record for a base game item, wrapped by InboxBaseGameSkuEntity.
 */
namespace Slots.Common.Entities.Inbox.BaseGameSku
{
    public class BaseGameUserStateInfo
    {
        public long Id { get; set; }
        public long AssetId { get; set; }
        public int MachineId { get; set; }
        public bool MachineReady { get; set; }
    }
}
