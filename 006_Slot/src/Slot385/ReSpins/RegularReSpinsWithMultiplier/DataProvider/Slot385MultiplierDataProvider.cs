/*
 * Finds where the configured multiplier icons sit in the current spin response's visible reels and
 * returns their icon indexes. The response is read on each call, so the result reflects whichever
 * spin is current at that moment.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.DataProvider
{
    public class Slot385MultiplierDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<int> _multiplierIcons;

        public Slot385MultiplierDataProvider(IResponseProvider<SpinResponse> responseProvider,
            IList<int> multiplierIcons)
        {
            _responseProvider = responseProvider;
            _multiplierIcons = multiplierIcons;
        }

        public IEnumerable<IconIndex> GetMultiplierIcons()
        {
            return _responseProvider.Current.ViewReels.Find(_multiplierIcons);
        }
    }
}
