/*
 * Shared positions, engine indices, delays and counts for this slot.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot361
{
    public class Slot361Constants
    {
        public static Point MiddlePosition = new Point(2, 1);
        public static int LastReelEngineIndexFromFirstReel = 10;
        public     const int UnlockedScatterIconOffset = 20;
        public     const int ChangeStateDelay = 100;
        public     const int ReelStopDelay = 300;
        public     const int AnimationDelay = 500;
        public     const int SirAnimationDelay = 1500;
        public     const int NudgeDelay = 2700;
        public     const int TriggerFreeSpinsDelay = 3000;
        public     const int NudgeCount = 4;
        /// <summary>
        /// Slot361SlotParams appends the animation engine after ReelCount*LineCount single engines,
        /// so index 15 names it only when the grid has 15 cells.
        /// </summary>
        public     const int AnimationEngine = 15;
        /// <summary>
        /// With the row-major mapping index = row*ReelCount + col, MiddlePosition (2, 1) lands on
        /// index 7 only when ReelCount is 5.
        /// </summary>
        public     const int MiddleEngineIndex = 7;
        public     const string ScatterIconType = "scatter";
        public     const string LoopUnlockedState = "loop_unlocked";
        public     const string ThrowLeft = "left";
        public     const string ThrowRight = "right";
    }
}
