/*
 * Empty class that declares no members, fields or behavior.
 */
namespace TelmeRia.Slot.Slot.Slot384.Bonus.Providers
{
    public class Slot384StartPopupProvider
    {
    }
}
