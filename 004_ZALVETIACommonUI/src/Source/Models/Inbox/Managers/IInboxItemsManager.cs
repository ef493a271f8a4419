/*
 * Generic source of inbox items of type T, where T must be an IInboxEntity. One call returns them
 * as a list and the other updates them, both asynchronously.
 */
using System.Collections.Generic;
using Slots.Common.Entities.Inbox;

namespace ZALVETIA.Common.UI.Model.Inbox
{
    public interface IInboxItemsManager<T> where T : IInboxEntity
    {
        System.Threading.Tasks.Task<List<T>> GetItemsAsync();

        System.Threading.Tasks.Task UpdateItemsAsync();
    }
}
