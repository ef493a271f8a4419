/*
 * Wraps the fixed frame-top scene object as a UI control that is also a movable icon. Its Node is
 * the control itself, and CurrentPosition is a plain settable point left to whoever moves it.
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
    [DynamicSlotResource("slot/frame/frame_top.object")]
    [NotUniquePerMoment(20)]
    public class Slot408StickyWatermarkTopUiControl : UiControl, IMovableIcon, IDisposable
    {
        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }

        public Slot408StickyWatermarkTopUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
