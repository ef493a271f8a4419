/*
 * Wraps one counter widget in the scene, chosen by type, driving its animations through state
 * machine events and writing its number into a bitmap text. Both nodes are looked up lazily on
 * first use. The text lookup searches inside the counter node, so it resolves the counter first.
 */
using System;
using TelmeRia.Slot.Scene;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Counter
{
    [UsedImplicitly]
    public class Slot336ReSpinCounter : ISlot336ReSpinCounter
    {
        #region Fields

        private readonly Lazy<ControlNode> _counter;
        private readonly Lazy<BitmapTextNode> _counterText;

        #endregion
        
        #region Properties

        public string Type { get; set; }

        #endregion

        #region Constructor

        public Slot336ReSpinCounter(string type, ISlotSceneProvider sceneProvider)
        {
            Type = type;
            _counter = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>($"counter_{type}"));
            // This searches under the counter node, so "rs_txt_{type}" must be a descendant of
            // "counter_{type}".
            _counterText = new Lazy<BitmapTextNode>(() => _counter.Value.FindById<BitmapTextNode>($"rs_txt_{type}"));
        }

        #endregion
        
        public void Show()
        {
            _counter.Value.PostStateMachineEvent("anim");
        }

        public void Win()
        {
            _counter.Value.PostStateMachineEvent("win");
        }

        public void SetCounter(int count)
        {
            // The count is written as a plain integer string with no formatting.
            _counterText.Value.TextLineRenderer.Text = count.ToString();
        }

        public void Disable()
        {
            _counter.Value.PostStateMachineEvent("disable");
        }
        
        public void Static()
        {
            _counter.Value.PostStateMachineEvent("static");
        }

        public void Dispose()
        {
            _counter.DisposeLazy();
            _counterText.DisposeLazy();
        }
    }
}
