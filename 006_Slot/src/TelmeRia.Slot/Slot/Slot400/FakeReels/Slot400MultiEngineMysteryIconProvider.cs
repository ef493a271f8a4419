/*
 * Supplies slot 400's mystery icon placeholder id and the icon that replaces it on the fake reels.
 * The replacement comes from the current spin response, then the start game response, and finally
 * a random regular icon from the icons config.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot400.Config;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot400.FakeReels
{
    /// <summary>
    /// The mystery icon of slot 400's fake reels: the one the last spin (or the start game) answer names, else a random regular icon.
    /// </summary>
    public class Slot400MultiEngineMysteryIconProvider : ISlot355MultiEngineMysteryIconProvider
    {
        private readonly IResponseProvider<Slot336MaasSpinModel> _maasSpinResponseProvider;
        private readonly IResponseProvider<Slot336MaasStartGameModel> _maasStartGameResponseProvider;
        private readonly Slot400IconsConfig _iconsConfig;

        public Slot400MultiEngineMysteryIconProvider(IResponseProvider<Slot336MaasSpinModel> maasSpinResponseProvider,
            IResponseProvider<Slot336MaasStartGameModel> maasStartGameResponseProvider, Slot400IconsConfig iconsConfig)
        {
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
            _iconsConfig = iconsConfig;
        }

        public int GetMysteryIcon()
        {
            // A null response or a null field moves on to the next source. A spin response whose
            // field is null falls through to the start game response, even when that start game
            // answer is older.
            int selectedIcon = _maasSpinResponseProvider.Current?.MysteryFakeReelsIconIdReplacement ??
                               _maasStartGameResponseProvider.Current?.MysteryFakeReelsIconIdReplacement ?? 0;

            // Zero means no icon was named; in that case each call may return a different random
            // regular icon.
            return selectedIcon != 0 ? selectedIcon : _iconsConfig.RegularIcons.RandomElement();
        }

        /// <summary>
        /// Read from the icons config on every call, not from any response.
        /// </summary>
        public int GetMysteryIconPlaceholder() => _iconsConfig.MysteryIcon;
    }
}
