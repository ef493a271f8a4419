/*
 * Reports whether a Slot354 free spins upgrade is a scatter upgrade.
 */
namespace TelmeRia.Slot.Slot.Slot354.Features.FreeSpins
{
    public interface ISlot354FreeSpinsUpgradeDataProvider
    {
        bool IsScatterUpgrade { get; }
    }
}
