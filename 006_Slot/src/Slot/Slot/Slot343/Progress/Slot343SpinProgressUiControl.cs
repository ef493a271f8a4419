/*
 * Shows progress on three rows of item nodes that are found by name. In every row, nodes whose
 * position is below Progress get "win" and the rest get "default", so all rows mirror the same
 * value. ResetProgressSize returns every node to "default".
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.UI;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot343.Progress
{
    public class Slot343SpinProgressUiControl : Slot261SpinProgressUiControl
    {
        /// <summary>
        /// Number of rows, and the initial capacity of the dictionary.
        /// </summary>
        private const byte Capacity = 3;

        private readonly Dictionary<int, IList<ControlNode>> _items = 
            new Dictionary<int, IList<ControlNode>>(Capacity);
        
        public Slot343SpinProgressUiControl(ControlNode container) : base(container)
        {
            for (int i = 0; i < Capacity; i++)
            {
                // The doubled braces leave a literal "{0}" in the pattern; row 1 gives
                // "item_1_{0}". The order of matched nodes decides which node counts as position
                // 0.
                _items[i] = container.FindAllByPattern($"item_{i}_{{0}}")
                    .Cast<ControlNode>().ToList();
            }
        }

        public override void ResetProgressSize()
        {
            foreach (var itemNode in _items.Values.SelectMany(nodesList => nodesList))
            {
                itemNode.PostStateMachineEvent("default");
            }
        }

        protected override void UpdateProgress()
        {
            foreach (var nodesList in _items.Values)
            {
                UpdateProgressInternal(nodesList);
            }
        }

        private void UpdateProgressInternal(IList<ControlNode> nodesList)
        {
            for (var itemIndex = 0; itemIndex < nodesList.Count; itemIndex++)
            {
                // With Progress 2 and four nodes, the states are win, win, default, default. A row
                // with fewer nodes than Progress shows all win.
                nodesList[itemIndex].PostStateMachineEvent(itemIndex < Progress ? "win" : "default");
            }
        }
    }
}
