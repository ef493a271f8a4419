/*
 * Lets an entity announce its new InboxItemState through the UpdateState event.
 */
using System;

namespace Slots.Common.Entities.Inbox
{
    public interface IUpdateableStateEntity
    {
        event Action<InboxItemState> UpdateState;
    }
}
