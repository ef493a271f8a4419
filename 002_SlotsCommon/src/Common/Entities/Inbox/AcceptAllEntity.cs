/*
 * Stands in the inbox as a pseudo-entry whose Value holds a request count. It has no id, sender,
 * name or avatar. Two of these differ only by State and Value.
 */
using Monosyne;
using Slots.Common.Utils;

namespace Slots.Common.Entities.Inbox
{
    public class AcceptAllEntity: IInboxEntity
    {
        public long InboxId { get; } = 0;
        public string SenderId { get; } = null;
        public string Name { get; } = null;
        public InboxItemState State { get; set; }
        public double Value { get; set; }
        public long Confirmed { get; set; }
        public bool IsAppliedByUser { get; } = false;

        /// <summary>
        /// The int count is widened to double and stored in Value. State starts at None.
        /// </summary>
        public AcceptAllEntity(int requestNumbers)
        {
            Value = requestNumbers;
            State = InboxItemState.None;
        }

        public bool Equals(IInboxEntity other)
        {
            // Requires the same type, the same InboxId (0 for every instance), the same State and
            // Values equal by IsDoubleEquals. A null other fails the type test and gives false.
            return other is AcceptAllEntity convertedOther
                   && InboxId == convertedOther.InboxId 
                   && State == convertedOther.State
                   && Value.IsDoubleEquals(convertedOther.Value);
        }

        public int CompareTo(IInboxEntity other)
        {
            // From its own side, compares equal to another AcceptAllEntity and smaller than any
            // other entity type.
            return other is AcceptAllEntity ? 0 : -1;
        }

        public string GetAvatarUri(Size size)
        {
            return null;
        }
    }
}
