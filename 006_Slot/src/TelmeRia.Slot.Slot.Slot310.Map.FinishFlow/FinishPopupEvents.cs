/*
 * Declares FinishPopupEvents with an empty nested Opened class that carries no data.
 */
namespace TelmeRia.Slot.Slot.Slot310.Map.FinishFlow
{
    public class FinishPopupEvents
    {
        public class Opened
        {
        }
    }
}
