/*
 * Supplies the winning scatter positions for the win animation by searching the view reels of the
 * current spin response for any id in AllStickyIconsIds. The response is read on each call, so
 * results follow the latest spin.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Actions.Win;
using TelmeRia.Slot.Slot.Slot356.Configs;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.WinAnimation
{
    public class Slot356ScatterIconsProvider : IWinAnimationIconsProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot356IconsConfig _iconsConfig;

        public Slot356ScatterIconsProvider(IResponseProvider<SpinResponse> responseProvider, Slot356IconsConfig iconsConfig)
        {
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
        }

        public IList<IconIndex> GetIcons()
        {
            var finalCombos = _responseProvider.Current.ViewReels.Find(_iconsConfig.AllStickyIconsIds);

            return finalCombos;
        }
    }
}
