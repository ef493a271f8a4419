/*
 * Keeps a list of content items sorted by Order and mirrors each insert or removal into scene
 * nodes through two abstract hooks that subclasses implement. Each inserted item gets an ownership
 * token whose handler removes the item from this holder, so the item can release itself later. A
 * one-slot semaphore serialises inserts and removals so the list and the node positions stay in
 * step. Every change raises OnContentChanged, and holders inserted as items pass their own change
 * events up to this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SmartContent.Common.Items;
using SmartContent.Common.Ownership;

namespace SmartContent.Common.Holders
{
    public abstract class SmartContentHolderBase : ISmartContentHolder
    {
        #region Fields

        /// <summary>
        /// Capacity of one, so only one insert or removal runs against the list and the node hooks
        /// at a time.
        /// </summary>
        private readonly SemaphoreSlim _insertSemaphore = new SemaphoreSlim(1,1);
        protected readonly List<ISmartContentItem> SmartContentItems = new List<ISmartContentItem>();

        #endregion

        #region Public Properties

        public bool IsEmpty => SmartContentItems.IsNullOrEmpty();

        public abstract string Id { get; }

        #endregion

        #region Public Abstract Methods

        protected abstract Task InsertContentInternalAsync(int index, AbstractNode node, CancellationToken token);

        protected abstract Task RemoveContentInternalAsync(AbstractNode node, CancellationToken token);
        #endregion

        #region Public Methods

        public async Task InsertItemAsync(ISmartContentItem item, CancellationToken token)
        {
            var index = 0;
            using (await _insertSemaphore.LockAsync(token))
            {
                SmartContentItems.Add(item);

                try
                {
                    AddOwnership(item, token);

                    // List.Sort is not stable, so items with equal Order may change places.
                    SmartContentItems.Sort((x, y) => x.Order.CompareTo(y.Order));
                    // This position after sorting goes to the node hook; for example, existing
                    // Orders 1 and 3 plus a new item with Order 2 sort to 1, 2, 3, giving index 1.
                    index = SmartContentItems.FindIndex(s => s.Equals(item));

                    await InsertContentInternalAsync(index, item.Node, token);
                }
                catch
                {
                    // Undoes the list addition before rethrowing, so the list holds only items
                    // whose node insert went through.
                    SmartContentItems.Remove(item);
                    throw;
                }
                
                if (item is SmartContentHolderBase holder)
                    holder.OnContentChanged += ContentChanged;

                ContentChanged();
            }
        }

        /// <summary>
        /// Starts all inserts at once, and the semaphore runs them one after another; the returned
        /// task faults if any insert fails.
        /// </summary>
        public Task InsertItemsAsync(IEnumerable<ISmartContentItem> items, CancellationToken token)
        {
            var tasks = new List<Task>();

            foreach (var item in items)
            {
                tasks.Add(InsertItemAsync(item, token));
            }

            return Task.WhenAll(tasks);
        }

        private void AddOwnership(ISmartContentItem item, CancellationToken token)
        {
            var ownershipToken = new OwnershipToken(Id);
            // When the item disposes this token, the handler removes the item from this holder,
            // using the cancellation token captured at insert time.
            ownershipToken.Subscribe += async () => await RemoveItemAsync(item, token);

            item.AddOwnershipToken(ownershipToken);
        }
        #endregion

        #region Removing

        protected async Task RemoveItemAsync(ISmartContentItem item, CancellationToken token)
        {
            using (await _insertSemaphore.LockAsync(token))
            {
                SmartContentItems.Remove(item);
                await RemoveContentInternalAsync(item.Node, token);
            }
            ContentChanged();
        }

        public async Task<List<ISmartContentItem>> RemoveAllItemsAsync(CancellationToken token)
        {
            // Copies the list first because RemoveItemAsync removes entries from SmartContentItems
            // during the loop.
            var itemsToRemove = SmartContentItems.ToList();

            foreach (var item in itemsToRemove)
            {
                await RemoveItemAsync(item, token);

                if(item is SmartContentHolderBase holder)
                    holder.OnContentChanged -= ContentChanged;
            }

            return itemsToRemove;
        }

        #endregion

        #region Content Change Event Generation

        public event Action OnContentChanged;

        private void ContentChanged()
        {
            OnContentChanged?.Invoke();
        }
        #endregion

        #region Dispose

        public virtual void Dispose()
        {
            _insertSemaphore?.WaitAsync().ContinueWith(t => _insertSemaphore.Dispose());
            SmartContentItems.ForEach(item => item.Dispose());
            SmartContentItems.Clear();
        }

        #endregion
    }
}
