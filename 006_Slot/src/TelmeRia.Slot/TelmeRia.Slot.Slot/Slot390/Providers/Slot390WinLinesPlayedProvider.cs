/*
 * Holds a settable flag marking whether the win-line action completed.
 */
namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    
    public class Slot390WinLinesPlayedProvider : ISlot390WinLinesPlayedProvider
    {
        
        public bool WinLineActionCompleted { get; set; }
    }
}
