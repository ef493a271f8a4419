using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot199
{
    /// <summary>
    /// A reel mapping of slot 199 with the game zone whose regular slot shows its engine, or whether its engine is one of
    /// the respins slot's (shown in any zone while respins go on).
    /// </summary>
    public class Slot199ReelMapping : MultiEngineReelMapping
    {
        public readonly int GameZone;
        public readonly bool IsReSpin;

        public Slot199ReelMapping(Rectangle reel, Size viewReels, WinLinesMapping winLines, IActivityEngineDetector activityDetector,
            int gameZone, bool isReSpin = false)
            : base(reel, viewReels, winLines, activityDetector)
        {
            GameZone = gameZone;
            IsReSpin = isReSpin;
        }

        public bool IsActiveIn(bool isReSpinsActive, int activeGameZone)
        {
            return IsReSpin ? isReSpinsActive : !isReSpinsActive && GameZone == activeGameZone;
        }
    }
}
