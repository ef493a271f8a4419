using System.Linq;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot210
{
    /// <summary>
    /// Tells Slot210SlotStopAction what the spin holds: the three holes anticipation when the wilds land on the three
    /// middle reels' first lines, no skip when they cover all three (a guess: nothing in the sources says which icons
    /// open the holes).
    /// </summary>
    internal class Slot210ReelFeatureDetector : SlotComponent, ISlot210ReelFeatureDetector
    {
        private static readonly int[] HoleReels = { Slot210Constants.FirstShortReelIndex, Slot210Constants.MiddleReel, Slot210Constants.SecondShortReelIndex };

        public bool IsThreeHolesAnticipationNeeded()
        {
            return WildReelsCount() >= 2;
        }

        public bool IsThreeHolesNoSkip()
        {
            return WildReelsCount() == HoleReels.Length;
        }

        private int WildReelsCount()
        {
            var viewReels = GameStateMachine.MakeRequest.CurrentResponse?.ViewReels;
            if (viewReels == null)
            {
                return 0;
            }

            return HoleReels.Count(reel => reel < viewReels.Count && viewReels[reel].Contains(Slot210Constants.WildIconId));
        }
    }
}
