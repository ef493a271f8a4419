/*
 * Posts a color event to one scatter item node in the scene, found by its flat reel position. The
 * holder and item nodes are resolved lazily, on first use.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot409.Configs;
using ControlNode = Monosyne.Scene.V3.ControlNode;

namespace TelmeRia.Slot.Slot.Slot409.ScatLogic
{
    public class Slot409SingleScatController
    {
        /// <summary>
        /// Maps each flat position, from 0 to LineCount * ReelCount - 1, to its "item_{position}"
        /// node. Any other position throws KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<int, Lazy<ControlNode>> _itemByPosition = new Dictionary<int, Lazy<ControlNode>>();

        public Slot409SingleScatController(string holderName, Slot409ParamsConfig config, ISlotSceneProvider slotSceneProvider)
        {
            // The holder is looked up only when the first item is accessed, so the scene need not
            // exist when this object is constructed.
            var holder = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(holderName));

            for (var i = 0; i < config.LineCount * config.ReelCount; i++)
            {
                // Copying the loop counter gives each lambda its own index. A lambda capturing i
                // directly would see its final value, so with 3 lines and 5 reels every entry
                // would look for "item_15".
                var position = i;
                _itemByPosition[i] = new Lazy<ControlNode>(() => holder.Value.FindById<ControlNode>($"item_{position}"));
            }
        }

        public void Fly(int position, string color)
        {
            _itemByPosition[position].Value.PostStateMachineEvent(color);
        }
        
        /// <summary>
        /// Returns an action that posts the color event and then waits, for use inside sequences
        /// and parallel groups.
        /// </summary>
        public AbstractIntervalAction GetFlyAction(int position, string color)
        {
            return _itemByPosition[position].Value.PostStateMachineEventAndWait(color);
        }
    }
}
