/*
 * Maps a list of fallen icon ids to grid positions by searching the view reels of the current spin
 * response, so the result depends on whichever response is current at call time.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    public class Slot245FallenIconsProvider : IFallenIconsProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot245FallenIconsProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public IList<IconIndex> GetIcons(IList<int> fallenIconsId)
        {
            return _responseProvider.Current.ViewReels.Find(fallenIconsId);
        }
    }
}
