/*
 * Same shape as the top variant, but the resource path carries a {0} placeholder. Which frame
 * object it loads therefore depends on the value formatted into that path, and the control is
 * again its own movable-icon Node.
 */
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System;

namespace TelmeRia.Slot.Slot.Slot408.Watermark
{
    [DynamicSlotResource("slot/frame/{0}.object")]
    [NotUniquePerMoment(20)] 
    public class Slot408StickyWatermarkUiControl : UiControl, IMovableIcon, IDisposable
    {
        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }

        public Slot408StickyWatermarkUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
