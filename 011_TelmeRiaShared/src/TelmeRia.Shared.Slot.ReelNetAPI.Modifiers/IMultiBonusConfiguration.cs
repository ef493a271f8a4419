/*
 * Holds a settable bonus progress id.
 */
namespace TelmeRia.Shared.Slot.ReelNetAPI.Modifiers
{
    public interface IMultiBonusConfiguration
    {
        int BonusProgressId { get; set; }
    }
}
