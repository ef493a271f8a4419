using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;

namespace TelmeRia.Slot.Slot.Slot210
{
    /// <summary>
    /// Slot 210's response modifier: its short reels (1 and 3) hold three rows on the rhombus reels, so a response
    /// that sends them four keeps the first three (a guess: nothing in the sources shows the original's change).
    /// </summary>
    internal class Slot210ResponseModifier : IResponseModifier<SpinResponse>
    {
        public void Modify(SpinResponse current, SpinResponse previous)
        {
            if (current?.ViewReels == null)
            {
                return;
            }

            foreach (var reelIndex in Slot210Constants.ShortReels)
            {
                if (reelIndex < current.ViewReels.Count && current.ViewReels[reelIndex].Count > Slot210Constants.ShortReelLinesCount)
                {
                    var reel = current.ViewReels[reelIndex];
                    reel.RemoveRange(Slot210Constants.ShortReelLinesCount, reel.Count - Slot210Constants.ShortReelLinesCount);
                }
            }
        }
    }
}
