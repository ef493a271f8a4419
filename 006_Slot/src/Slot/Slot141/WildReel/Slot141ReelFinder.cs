using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot141.WildReel
{
    /// <summary>Finds the reels of the current spin response that show the given icons (the wild reels of slot 141).</summary>
    internal class Slot141ReelFinder : SlotComponent, IReelFinder
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot141ReelFinder(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public IList<int> FindReels(int[] iconIds)
        {
            var viewReels = _responseProvider.Current.ViewReels;

            return Enumerable.Range(0, viewReels.Count)
                .Where(reel => viewReels[reel].Any(iconIds.Contains))
                .ToList();
        }
    }
}
