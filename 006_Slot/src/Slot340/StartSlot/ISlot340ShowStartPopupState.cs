/*
 * Holds the settable IsStart flag for the slot 340 start popup state.
 */
namespace TelmeRia.Slot.Slot.Slot340.StartSlot;

public interface ISlot340ShowStartPopupState
{
    bool IsStart { get; set; }
}
