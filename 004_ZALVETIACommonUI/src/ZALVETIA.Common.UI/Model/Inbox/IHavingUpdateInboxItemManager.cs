/*
 * Inbox item managers that expose an Updated event for listeners.
 */
using System;

namespace ZALVETIA.Common.Model.Inbox
{
    public interface IHavingUpdateInboxItemManager
    {
        event Action Updated;
    }
}
