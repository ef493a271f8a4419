using Monosyne.Actions.Interval;
using TelmeRia.Slot.Components.BreakingTiles;

namespace TelmeRia.Slot.Slot.Slot171.BreakingTiles
{
    /// <summary>The tiles of a feature with levels: set the level of every tile, and play the change to a new level.</summary>
    public interface ITileItemsWithLevel : ITileItems
    {
        void SetLevel(int level);

        AbstractIntervalAction GetNewLevelAnimation(int level);
    }
}
