using TelmeRia.Slot.Components.BreakingTiles;

namespace TelmeRia.Slot.Slot.Slot171.BreakingTiles
{
    /// <summary>A tile whose look depends on the feature's level.</summary>
    public interface ITileItemWithLevel : ITileItem
    {
        void SetLevel(int level);
    }
}
