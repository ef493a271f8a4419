/*
 * Scene control that shows a free-spin count on a scatter. It is loaded from the
 * "slot/fs_count.object" resource.
 */
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot290.Scatter.Counter
{
    [NotUniquePerMoment(9)]
    [SlotResource("slot/fs_count.object")]
    public class Slot290ScatterFreeSpinCounter : UiControl,ISlot290IconFreeSpinCounter
    {
        /// <summary>
        /// Exposes the control itself as its scene node, so callers can position it and add it to
        /// holders.
        /// </summary>
        public AbstractNode Node
        {
            get { return this; }
        }
        
        public Slot290ScatterFreeSpinCounter(Monosyne.Scene.V3.AbstractNode rootNode) : base(rootNode)
        {
        }

        public void SetText(string text)
        {
            // Looks up the text node again on every call.
            var node = _sceneObject.FindById<BitmapTextNode>("fs_icon_count");
            node.TextRenderer.Text = text;
        }
    }
}
