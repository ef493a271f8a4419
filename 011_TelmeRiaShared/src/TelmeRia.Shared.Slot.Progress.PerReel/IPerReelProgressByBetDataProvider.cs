/*
 * Returns the per-reel progress-by-bet model.
 */
namespace TelmeRia.Shared.Slot.Progress.PerReel
{
    public interface IPerReelProgressByBetDataProvider
    {
        PerReelProgressByBetModel GetData();
    }
}
