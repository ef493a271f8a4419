/*
 * A single hook through which callers ask for the inbox items list to be invalidated.
 */
namespace Slots.Common.Inbox
{
    public interface IInboxItemInvalidator
    {
        void InvalidateInboxItemsList();
    }
}
