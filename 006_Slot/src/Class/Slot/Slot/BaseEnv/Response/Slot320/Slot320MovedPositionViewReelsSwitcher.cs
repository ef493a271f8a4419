/*
 * Sets the current response's ViewReels to the originalReelsWithoutModifications of its first
 * reel-movement feature. The response is left unchanged when it has no such feature.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot320.Response
{
    public class Slot320MovedPositionViewReelsSwitcher
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot320MovedPositionViewReelsSwitcher(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void Switch()
        {
            var reelMovementInfo = _responseProvider.Current.GetReelMovementFeature();

            if (reelMovementInfo.Any())
            {
                var reelMovementFeature = reelMovementInfo.FirstOrDefault();
                // If Slot320SpinResponseModifier has already run on this response, this field
                // holds the view reels that the modifier swapped out.
                _responseProvider.Current.ViewReels = reelMovementFeature.originalReelsWithoutModifications;
            }
        }
    }
}
