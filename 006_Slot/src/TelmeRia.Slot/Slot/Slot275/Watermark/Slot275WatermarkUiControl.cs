/*
 * UI control for the watermark frame scene object that exposes itself as a node for movable-icon
 * handling.
 */
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot275.Watermark;

[NotUniquePerMoment(30)]
[SlotResource("slot/frame/scene.object")]
public class Slot275WatermarkUiControl : UiControl, IMovableIcon
{
    public AbstractNode Node => this;

    /// <summary>
    /// Plain stored value; nothing in this class reads or updates it.
    /// </summary>
    public Point CurrentPosition { get; set; }
    
    public Slot275WatermarkUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }
}
