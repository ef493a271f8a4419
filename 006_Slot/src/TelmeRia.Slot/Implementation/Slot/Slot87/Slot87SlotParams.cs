using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot87
{
    /// <summary>The params of slot 87: its resources are separated (as its sibling 136's); five reels of three, wild 2.</summary>
    public class Slot87SlotParams : SeparatedResourceSlotParams
    {
    }
}
