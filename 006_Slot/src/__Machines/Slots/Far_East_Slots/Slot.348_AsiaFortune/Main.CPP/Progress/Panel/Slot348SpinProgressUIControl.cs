/*
 * Extends the Slot261 progress control with two display modes, free spins and respins, switched by
 * posting state-machine events on the container. It also adds two bitmap text counters found by id
 * inside that same container, each written as the plain decimal string of the given count.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.UI;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot348.Progress.Panel
{
    public class Slot348SpinProgressUIControl : Slot261SpinProgressUiControl
    {
        private readonly ControlNode _container;
        private readonly Lazy<BitmapTextNode> _freeSpinsCountTxt;
        private readonly Lazy<BitmapTextNode> _reSpinsCountTxt;
        private const string ShowFreeSpinsState = "show_fs";
        private const string ShowReSpinsState = "show_rs";
        private const string FreeSpinsCounterId = "counter_txt";
        private const string ReSpinsCounterId = "counter_rs";

        public Slot348SpinProgressUIControl(ControlNode container) : base(container)
        {
            _container = container;
            // Both counters are looked up on their first update, not at construction.
            _freeSpinsCountTxt = new Lazy<BitmapTextNode>(() => container.FindById<BitmapTextNode>(FreeSpinsCounterId));
            _reSpinsCountTxt = new Lazy<BitmapTextNode>(() => container.FindById<BitmapTextNode>(ReSpinsCounterId));
        }

        public void SetToFreeSpins()
        {
            _container.PostStateMachineEvent(ShowFreeSpinsState);
        }

        public void SetToReSpins()
        {
            _container.PostStateMachineEvent(ShowReSpinsState);
        }

        public void SetFreeSpinsCount(int count)
        {
            _freeSpinsCountTxt.Value.TextRenderer.Text = count.ToString();
        }

        public void SetReSpinsCount(int count)
        {
            _reSpinsCountTxt.Value.TextRenderer.Text = count.ToString();
        }
    }
}
