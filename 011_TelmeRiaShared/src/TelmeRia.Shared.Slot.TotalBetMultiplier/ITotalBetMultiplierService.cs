/*
 * Gives both the current and the previous total bet multiplier models.
 */
namespace TelmeRia.Shared.Slot.TotalBetMultiplier
{
    public interface ITotalBetMultiplierService
    {
        TotalBetMultiplierModel GetMultiplier();
        TotalBetMultiplierModel GetPreviousMultiplier();
    }
}
