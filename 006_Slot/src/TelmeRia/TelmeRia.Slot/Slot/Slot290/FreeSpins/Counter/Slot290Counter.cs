/*
 * Drives the on-scene spin counter, which is made of a container node and two bitmap text nodes
 * for the current and total numbers. The container is switched between display states by posting
 * state-machine events to it. Each node is looked up by id in the slot scene only on first use, so
 * the scene must be available when a method here is first called, not at construction.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Utils;
using Monosyne.Utils;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter
{
    public class Slot290Counter : ISlot290Counter, IDisposable
    {
        /// <summary>
        /// Container node with id additional_count. Hide, FreeSpinsState and ReSpinsState post its
        /// "default", "fs_count" and "rs_count" events respectively.
        /// </summary>
        private readonly Lazy<AbstractNode> _counter;
        private readonly Lazy<BitmapTextNode> _currentCounter;
        private readonly Lazy<BitmapTextNode> _totalCounter;
        
        public Slot290Counter(ISlotSceneProvider sceneProvider)
        {
            _counter = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById("additional_count"));
            _currentCounter = new Lazy<BitmapTextNode>(() => sceneProvider.SlotScene.FindById<BitmapTextNode>("current"));
            _totalCounter = new Lazy<BitmapTextNode>(() => sceneProvider.SlotScene.FindById<BitmapTextNode>("total"));
        }

        public void Hide()
        {
            _counter.Value.PostStateMachineEvent("default");
        }

        public void FreeSpinsState()
        {
            _counter.Value.PostStateMachineEvent("fs_count");
        }

        public void ReSpinsState()
        {
            _counter.Value.PostStateMachineEvent("rs_count");
        }

        public void SetCurrentCounter(int count)
        {
            // The value is written as plain integer text with no padding, so 12 becomes "12".
            _currentCounter.Value.TextRenderer.Text = count.ToString();
        }

        public void SetTotalCounter(int count)
        {
            _totalCounter.Value.TextRenderer.Text = count.ToString();
        }

        public void Dispose()
        {
            _counter.DisposeLazy();
            _currentCounter.DisposeLazy();
            _totalCounter.DisposeLazy();
        }
    }
}
