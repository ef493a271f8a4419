using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Anticipation
{
    /// <summary>The anticipation found on the reels of one spin: one result per anticipated reel.</summary>
    public class AnticipationResult
    {
        public IList<IReelAnticipationResult> ReelResults { get; }

        public AnticipationResult(IList<IReelAnticipationResult> reelResults)
        {
            ReelResults = reelResults;
        }
    }
}
