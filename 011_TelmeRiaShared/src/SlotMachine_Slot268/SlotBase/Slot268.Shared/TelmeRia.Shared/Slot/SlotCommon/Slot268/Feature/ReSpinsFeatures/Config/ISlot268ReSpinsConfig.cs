/*
 * The walking wild config plus one delay before the end re-spins popup.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot268
{
    public interface ISlot268ReSpinsConfig : ISlot268WalkingWildConfig
    {
        int DelayBeforeEndReSpinsPopup { get; }
    }
}
