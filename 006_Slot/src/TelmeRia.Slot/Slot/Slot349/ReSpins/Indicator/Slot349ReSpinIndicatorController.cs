/*
 * Drives the re-spin counter shown in the slot scene. The counter and highlight nodes are found by
 * id on first use, not at construction, and then cached. Reset plays the highlight and writes the
 * fixed maximum text. An update switches the label between singular and default states and writes
 * the number.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Indicator
{
    public class Slot349ReSpinIndicatorController : ISlot349ReSpinIndicatorController
    {
        private const string IndicatorId = "fs_counter";
        private const string MaxCount = "3";
        private const string IndicatorTextId = "fs_counter_text";
        private const string IndicatorValue = "fs_counter_value";
        private const string IndicatorSingular = "singular";

        private const string HighlightId = "counter_highlight";

        /// <summary>
        /// Lazy holds off the FindById lookup until Value is first read, then keeps that node for
        /// every later call.
        /// </summary>
        private readonly Lazy<ControlNode> _indicator;
        private readonly Lazy<ControlNode> _highlight;

        public Slot349ReSpinIndicatorController(ISlotSceneProvider sceneProvider)
        {
            _indicator = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(IndicatorId));
            _highlight = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(HighlightId));
        }

        public void ResetCounter()
        {
            _highlight.Value.PostStateMachineEvent("play");
            // Writes the constant text "3" rather than a computed count, so the shown maximum
            // changes only by editing MaxCount.
            _indicator.Value.FindById<BitmapTextNode>(IndicatorValue).TextRenderer.Text = MaxCount;
        }

        public void UpdateReSpinsCounter(int count)
        {
            // Only a count of exactly 1 posts "singular"; 0, 2 or a negative value posts
            // "default", and the number is written as is, e.g. 2 gives "default" and "2".
            _indicator.Value.FindById<ControlNode>(IndicatorTextId).PostStateMachineEvent(count == 1 ? IndicatorSingular : "default");
            _indicator.Value.FindById<BitmapTextNode>(IndicatorValue).TextRenderer.Text = count.ToString();
        }
    }
}
