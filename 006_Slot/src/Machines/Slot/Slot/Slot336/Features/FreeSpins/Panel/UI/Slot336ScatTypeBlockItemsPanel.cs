/*
 * Groups the five items of one scatter meter block and hands them out through a single cursor.
 * Items are filled from item_0 upward and later taken back in reverse order. The block's own state
 * node is highlighted once all five are filled. The cursor is the only state the calls share, so
 * filling has to come before popping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.UI
{
    public class Slot336ScatTypeBlockItemsPanel
    {
        private readonly Lazy<ControlNode> _blockStatesLazy;

        private readonly List<Slot336ScatPanelItem> _items;

        /// <summary>
        /// Counts filled items, from 0 to the item count, and is the index of the next item to
        /// fill. Example: after three GetNextItem calls it is 3, and PopNextItem then returns
        /// item_2, item_1 and item_0 before giving null.
        /// </summary>
        private int _nextItemToHandle;

        public Slot336ScatTypeBlockItemsPanel(Lazy<ContainerNode> blockContainerNodeLazy)
        {
            _blockStatesLazy = new Lazy<ControlNode>(() =>
                blockContainerNodeLazy.Value.FindById<ControlNode>("fx_show"));
            _nextItemToHandle = 0;
            _items = new List<Slot336ScatPanelItem>();
            IEnumerable<Slot336ScatPanelItem> collection = (from nl in (from i in Enumerable.Range(0, 5)
                    select new Lazy<ControlNode>(() =>
                        blockContainerNodeLazy.Value.FindById<ControlNode>($"item_{i}")))
                select new Slot336ScatPanelItem(nl));
            _items.AddRange(collection);
        }

        public Slot336ScatPanelItem GetNextItem()
        {
            return _nextItemToHandle >= _items.Count ? null : _items[_nextItemToHandle++];
        }

        public Slot336ScatPanelItem PopNextItem()
        {
            return _nextItemToHandle <= 0 ? null : _items[--_nextItemToHandle];
        }

        public void HighLightBlockIfFull()
        {
            if (_nextItemToHandle == _items.Count)
            {
                _blockStatesLazy.Value.PostStateMachineEvent("start");
            }
        }

        public void DisableHighLightBlock()
        {
            _blockStatesLazy.Value.PostStateMachineEvent("default");
        }

        public long GetScatTotalValue()
        {
            return _items.Sum(x => x.WinAmount);
        }

        public List<Slot336ScatPanelItem> GetAllItems()
        {
            return _items;
        }
    }
}
