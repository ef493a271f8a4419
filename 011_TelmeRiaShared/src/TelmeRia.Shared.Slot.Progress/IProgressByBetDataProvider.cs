/*
 * Returns the progress-by-bet model.
 */
namespace TelmeRia.Shared.Slot.Progress
{
    public interface IProgressByBetDataProvider
    {
        ProgressByBetModel GetData();
    }
}
