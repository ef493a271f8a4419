/*
 * Holds jackpot timing and icon-count settings, which only derived classes can set, and the
 * JackpotEntity pair that ties a reel symbol to its engine index.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot
{
    public class JackpotConfig
    {
        public int JackpotMinimumIconsToWin { get; protected set; }
        public int JackpotAnticipationReelStopDelay { get; protected set; }
        public int SlotAfterStopDelay { get; protected set; }
        public IList<int> MaxJackpotsOnReels { get; protected set; } = new List<int>{0};
    }

    public class JackpotEntity
    {
        public Monosyne.Entities.Entity Entity { get; set; }
        public int EngineIndex { get; set; }
    }
}
