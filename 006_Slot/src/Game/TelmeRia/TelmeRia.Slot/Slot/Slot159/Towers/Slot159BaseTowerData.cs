/*
 * Converts a one-based progress count to a zero-based level index. A progress of 0 gives −1, which
 * means no level has been reached.
 */
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot159.Towers
{
    public class Slot159BaseTowerData
    {
        public int CurrentLevelIndex { get; }

        public Slot159BaseTowerData(ProgressiveState state)
        {
            CurrentLevelIndex = state.currentProgress - 1;
        }
    }
}
