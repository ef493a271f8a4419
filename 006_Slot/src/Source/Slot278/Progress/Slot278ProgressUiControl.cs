/*
 * Shows a count as a row of item nodes found by the "item_{0}" pattern under the bonus node, with
 * the first N active and the rest default. The last requested value is kept, clamped to the item
 * count, even while the control is disabled, so re-enabling redraws it at once. Disabling
 * deactivates every item but does not change the stored value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot278.Progress
{
    public class Slot278ProgressUiControl
    {
        private readonly ContainerNode _bonusNode;
        private IList<Slot278ProgressItemUiControl> _items;
        public bool IsEnabled { get; private set; } = true;
        private int _currentValue;

        public Slot278ProgressUiControl(ContainerNode bonusNode)
        {
            _bonusNode = bonusNode;
            InitializeItems();
        }

        private void InitializeItems()
        {
            // The item at list index i stands for position i in the row.
            _items = _bonusNode.FindAllByPattern<ControlNode>("item_{0}")
                .Select(i => new Slot278ProgressItemUiControl(i))
                .ToList();
        }

        public void SetEnabled(bool isEnabled)
        {
            IsEnabled = isEnabled;
            if (IsEnabled)
            {
                SetProgress(_currentValue);
            }
            else
            {
                for (var i = 0; i < _items.Count; i++)
                {
                    _items[i].SetActive(false);
                }
            }
        }

        public Task SetProgressAsync(int value, CancellationToken token)
        {
            // Clamped to the item count: with 5 items, a value of 7 stores 5. A negative value is
            // kept as is and leaves every item default.
            _currentValue = Math.Min(_items.Count, value);
            if (!IsEnabled)
            {
                return Task.CompletedTask;
            }

            // Each item compares its index with the stored value. Items already in the target
            // state complete immediately.
            var tasks = _items.Select((item, index) => item.SetActiveAsync(index < _currentValue, token));
            return Task.WhenAll(tasks);
        }

        private void SetProgress(int value)
        {
            _currentValue = Math.Min(_items.Count, value);
            // Synchronous version used when re-enabling, so no transitions are awaited.
            _items.ForEach((item, index) => { item.SetActive(index < _currentValue); });
        }
    }
}
