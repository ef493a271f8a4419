/*
 * Holds one mutable IsStart flag, which is true unless set otherwise.
 */
namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data
{
    public class DynamicCloseStartPopupState
    {
        public bool IsStart { get; set; } = true;
    }
}
