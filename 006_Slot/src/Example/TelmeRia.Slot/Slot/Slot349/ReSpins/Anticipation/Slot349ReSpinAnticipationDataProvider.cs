/*
 * Collects the positions of empty icons in the first five view reels of the current spin response,
 * for use by the re-spin anticipation. Each reel is searched for the configured empty icon id, and
 * all matches are merged into one list. The list is empty when no empty icons remain.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot349.Configs;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Anticipation
{
    public class Slot349ReSpinAnticipationDataProvider
    {
        /// <summary>
        /// Fixed reel count. Current.ViewReels must hold at least five reels or the indexer will
        /// fail.
        /// </summary>
        private const int ReelCount = 5;
        
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot349Config _config;
        
        public Slot349ReSpinAnticipationDataProvider(IResponseProvider<SpinResponse> responseProvider, Slot349Config config)
        {
            _responseProvider = responseProvider;
            _config = config;
        }

        public IList<IconIndex> GetEmptyPosition()
        {
            List<IconIndex> result = new List<IconIndex>();

            for (int i = 0; i < ReelCount; i++)
            {
                // The reel index is passed to Find along with a one-element id list, so each match
                // is tied to its reel.
                var reelPosition = _responseProvider.Current.ViewReels[i].Find(i, new List<int>{_config.Icons.EmptyIconId});
                result.AddRange(reelPosition);
            }

            return result;
        }
    }
}
