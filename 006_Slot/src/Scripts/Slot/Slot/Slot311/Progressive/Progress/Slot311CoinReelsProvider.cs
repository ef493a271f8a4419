/*
 * Lists the current spin's scatter icon positions as (reel, line) points by scanning the current
 * response's view reels.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot311.Config.ScatterIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Progress
{
    /// <summary>The positions (reel, line) of the coins of the current spin that fly to the progressive: its scatter icons.</summary>
    public class Slot311CoinReelsProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot311ScatterIconsConfig _scatterIcons;

        public Slot311CoinReelsProvider(IResponseProvider<SpinResponse> responseProvider, Slot311ScatterIconsConfig scatterIcons)
        {
            _responseProvider = responseProvider;
            _scatterIcons = scatterIcons;
        }

        /// <summary>
        /// This is a lazy iterator, so the response is read when enumeration starts and again on
        /// each enumeration. Points come out by reel, then by line, so (0,2) comes before (1,0).
        /// </summary>
        public IEnumerable<Point> GetReelCoins()
        {
            var viewReels = _responseProvider.Current.ViewReels;
            for (var reel = 0; reel < viewReels.Count; reel++)
            {
                for (var line = 0; line < viewReels[reel].Count; line++)
                {
                    if (_scatterIcons.ScatterIcons.Contains(viewReels[reel][line]))
                    {
                        yield return new Point(reel, line);
                    }
                }
            }
        }
    }
}
