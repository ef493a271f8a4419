/*
 * Inbox entry that reads its id, asset id, machine id and machine readiness live from a wrapped
 * state record, so later changes to that record show through.
 */
using Monosyne;

namespace Slots.Common.Entities.Inbox.BaseGameSku
{
    public class InboxBaseGameSkuEntity : IInboxBaseGameSkuEntity
    {
        private readonly BaseGameUserStateInfo _stateInfo;
        public long InboxId => _stateInfo.Id;
        public string SenderId { get; }
        public string Name { get; }
        public InboxItemState State { get; set; }
        public double Value { get; }
        public bool IsAppliedByUser { get; }
        public long AssetId => _stateInfo.AssetId;
        public int MachineId => _stateInfo.MachineId;
        public bool MachineReady => _stateInfo.MachineReady;

        public InboxBaseGameSkuEntity(BaseGameUserStateInfo stateInfo)
        {
            _stateInfo = stateInfo;
        }

        public bool Equals(IInboxEntity other)
        {
            if (other == null)
                return false;

            // An entity of any type can match here; only the inbox id and state are compared.
            return InboxId == other.InboxId && State == other.State;
        }

        /// <summary>
        /// Orders by inbox id and needs a non-null argument.
        /// </summary>
        public int CompareTo(IInboxEntity other) => InboxId.CompareTo(other.InboxId);
        
        public string GetAvatarUri(Size size) => null;
    }
}
