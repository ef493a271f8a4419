/*
 * Declares an empty provider class in the replacement namespace.
 */
namespace TelmeRia.Slot.Slot.Slot379.Providers.Replacement
{
    public class Slot379ViewReelsReplacementsProvider
    {
        
    }
}
