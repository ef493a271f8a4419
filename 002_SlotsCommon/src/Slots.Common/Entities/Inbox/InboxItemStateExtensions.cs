/*
 * Removes the given flag bits from an InboxItemState by AND-ing it with their complement.
 */
namespace Slots.Common.Entities.Inbox
{
    public static class InboxItemStateExtensions
    {
        public static InboxItemState Clear(this InboxItemState value, InboxItemState state)
        {
            return (InboxItemState)((int)value & (~(int)state));
        }
    }
}
