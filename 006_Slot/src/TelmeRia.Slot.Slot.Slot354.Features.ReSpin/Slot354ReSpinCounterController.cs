/*
 * Shows the respin count on the "rs_counter" scene node, and plays that node's "anim" state when
 * the count goes up during a respin. Both nodes are looked up lazily on first use.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin
{
    public class Slot354ReSpinCounterController
    {
        private readonly Lazy<ControlNode> _counter;
        private readonly Lazy<BitmapTextNode> _counterText;

        private int _currentCounter;

        public Slot354ReSpinCounterController(ISlotSceneProvider sceneProvider)
        {
            _counter = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("rs_counter"));
            _counterText = new Lazy<BitmapTextNode>(() => _counter.Value.FindById<BitmapTextNode>("rs_txt"));
        }

        /// <summary>
        /// The animation plays only when the stored count was above zero and the new one is higher.
        /// Going from 1 to 3 plays it, while 0 to 3 and 3 to 2 only update the text.
        /// </summary>
        public void SetCounter(int reSpinCount)
        {
            if (_currentCounter < reSpinCount && _currentCounter > 0)
            {
                Show();
            }

            _currentCounter = reSpinCount;
            _counterText.Value.TextLineRenderer.Text = reSpinCount.ToString();
        }

        public void Show()
        {
            _counter.Value.PostStateMachineEvent("anim");
        }
    }
}
