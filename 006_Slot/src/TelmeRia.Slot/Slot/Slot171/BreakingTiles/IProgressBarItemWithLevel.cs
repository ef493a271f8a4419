using TelmeRia.Slot.Slot.Slot154.BreakingTiles;

namespace TelmeRia.Slot.Slot.Slot171.BreakingTiles
{
    /// <summary>A progress bar whose look depends on the feature's level, and that answers each broken tile.</summary>
    public interface IProgressBarItemWithLevel : IProgressBarItem
    {
        void SetLevel(int level);

        void OnBreak();
    }
}
