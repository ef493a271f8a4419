/*
 * When a spin response has a reel-movement feature, swaps its view reels with the feature's
 * original reels, transposing the original reels on the way in. It then moves every destination
 * that equals its source one position forward.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot320.Response
{
    public class Slot320SpinResponseModifier : ISpinResponseModifier
    {
        public void Modify(SpinResponse response)
        {
            var reelMovementInfo = response.GetReelMovementFeature();
            
            if (reelMovementInfo.Any())
            {
                var reelMovementFeature = reelMovementInfo.FirstOrDefault();
                // The old view reels are saved first so the swap can store them back into the
                // feature after ViewReels is overwritten.
                var viewReels = response.ViewReels;
                response.ViewReels = reelMovementFeature.originalReelsWithoutModifications.Transpose();
                reelMovementFeature.originalReelsWithoutModifications = viewReels;

                foreach (MovedPosition movedPosition in reelMovementFeature.movedPositions)
                {
                    if (movedPosition.destinationPosition == movedPosition.sourcePosition)
                    {
                        // A move with source 7 and destination 7 ends with destination 8.
                        movedPosition.destinationPosition += 1;
                    }
                }
            }
        }
    }
}
