/*
 * Holds a respin win total as one public long field.
 */
namespace TelmeRia.Slot.Slot.Slot354.Api.Dto.ReSpin
{
    public class Slot354ReSpinWinSum
    {
        public long WinAmount;
    }
}
