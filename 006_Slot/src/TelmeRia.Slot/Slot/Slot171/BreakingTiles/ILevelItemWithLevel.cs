using TelmeRia.Slot.Slot.Slot154.BreakingTiles;

namespace TelmeRia.Slot.Slot.Slot171.BreakingTiles
{
    /// <summary>A level item whose look depends on the feature's level.</summary>
    public interface ILevelItemWithLevel : ILevelItem
    {
        void SetLevel(int level);
    }
}
