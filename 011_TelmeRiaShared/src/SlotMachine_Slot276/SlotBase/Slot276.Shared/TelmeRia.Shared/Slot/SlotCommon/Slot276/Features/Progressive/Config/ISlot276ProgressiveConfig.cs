/*
 * Max and default progress sizes; nothing here checks that the default falls within the max.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot276
{
    public interface ISlot276ProgressiveConfig
    {
        int MaxProgressSize { get; }
        int DefaultProgressSize { get; }
    }
}
