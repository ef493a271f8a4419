/*
 * Scene node plus the reel cell and height an expanded icon covers.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Icon;

public interface ISlot288ExpandedIcon: IUiControl
{
	AbstractNode Node { get; }
	Point ReelsPosition { get; set; }
	Size ReelsSize { get; set; }
}
