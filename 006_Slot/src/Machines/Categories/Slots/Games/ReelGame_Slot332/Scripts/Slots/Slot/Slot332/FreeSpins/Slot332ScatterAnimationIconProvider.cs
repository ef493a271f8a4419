/*
 * Supplies the icon positions to animate for a scatter win by searching the current spin
 * response's view reels for the configured scatter icons.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Actions.Win;
using TelmeRia.Slot.Slot.Slot332.Configs;

namespace TelmeRia.Slot.Slot.Slot332.FreeSpins
{
    public class Slot332ScatterAnimationIconProvider : IWinAnimationIconsProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot332RegularConfig _regularConfig;

        public Slot332ScatterAnimationIconProvider(
            IResponseProvider<SpinResponse> responseProvider,
            Slot332RegularConfig regularConfig)
        {
            _responseProvider = responseProvider;
            _regularConfig = regularConfig;
        }

        public IList<IconIndex> GetIcons()
        {
            // The search runs again on each call against whatever response is Current at that
            // moment, so results are never cached.
            return _responseProvider.Current.ViewReels.Find(_regularConfig.ScatterIcons);
        }
    }
}
