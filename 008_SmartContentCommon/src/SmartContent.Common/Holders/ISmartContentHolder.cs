/*
 * Contract for a container of smart content items, identified by an id, that accepts items one at
 * a time or as a batch, asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SmartContent.Common.Items;

namespace SmartContent.Common.Holders
{
    public interface ISmartContentHolder : IDisposable
    {
        #region Public Methods
        string Id { get; }

        bool IsEmpty { get; }

        Task InsertItemAsync(ISmartContentItem item, CancellationToken token);

        Task InsertItemsAsync(IEnumerable<ISmartContentItem> items, CancellationToken token);
        #endregion
    }
}
