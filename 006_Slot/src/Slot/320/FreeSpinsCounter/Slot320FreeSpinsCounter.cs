/*
 * Drives the free-spins counter panel in the slot scene through the Slot290 counter interface. The
 * panel node "counter" and its text node "amount" are looked up lazily on first use, so the scene
 * must be loaded before any method touches them. Re-spin state, the total count and disposal do
 * nothing.
 */
using System;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot320.FreeSpinsCounter
{
    public class Slot320FreeSpinsCounter : ISlot290Counter
    {
        private Lazy<ContainerNode> _panel;
        private Lazy<BitmapTextNode> _counter;

        public Slot320FreeSpinsCounter(ISlotSceneProvider sceneProvider)
        {
            _panel = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("counter"));
            // The amount text is searched for inside the panel, not in the whole scene.
            _counter = new Lazy<BitmapTextNode>(() => _panel.Value.FindById<BitmapTextNode>("amount"));
        }

        public void Hide()
        {
            _panel.Value.PostStateMachineEvent("hide");
        }

        public void FreeSpinsState()
        {
            _panel.Value.PostStateMachineEvent("win");
        }

        public void ReSpinsState()
        {
        }

        public void SetCurrentCounter(int count)
        {
            _counter.Value.TextLineRenderer.Text = count.ToCommaSeparatedString();
        }

        public void SetTotalCounter(int count)
        {
        }

        public void Dispose()
        {
        }
    }
}
