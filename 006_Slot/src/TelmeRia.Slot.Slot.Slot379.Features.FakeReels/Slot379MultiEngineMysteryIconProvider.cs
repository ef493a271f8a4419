/*
 * Chooses the icon id shown in place of mystery symbols on fake reels. It takes the current spin
 * response's replacement when a spin response exists, and the start game response's otherwise. A
 * replacement of 0 counts as none, and a random regular icon from the config is used instead, so
 * results can differ between calls. The placeholder id comes straight from the config.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using Monosyne.Ext.Utils;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Model;

namespace TelmeRia.Slot.Slot.Slot379.Features.FakeReels
{
    public class Slot379MultiEngineMysteryIconProvider : ISlot355MultiEngineMysteryIconProvider
    {
        private readonly IResponseProvider<Slot379MaasSpinModel> _maasSpinResponseProvider;
        private readonly IResponseProvider<Slot379MaasStartGameModel> _maasStartGameResponseProvider;
        private readonly Slot379IconsConfig _iconsConfig;

        public Slot379MultiEngineMysteryIconProvider(IResponseProvider<Slot379MaasSpinModel> maasSpinResponseProvider,
            IResponseProvider<Slot379MaasStartGameModel> maasStartGameResponseProvider,
            Slot379IconsConfig iconsConfig)
        {
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
            _iconsConfig = iconsConfig;
        }

        public int GetMysteryIcon()
        {
            // A current start game response is required whenever no spin response is current.
            var mysteryIcon = _maasSpinResponseProvider.Current == null
                ? _maasStartGameResponseProvider.Current.MysteryFakeReelsIconIdReplacement
                : _maasSpinResponseProvider.Current.MysteryFakeReelsIconIdReplacement;

            if (mysteryIcon == 0)
            {
                mysteryIcon = _iconsConfig.RegularIcons.RandomElement();
            }

            return mysteryIcon;
        }

        public int GetMysteryIconPlaceholder()
        {
            return _iconsConfig.MysteryIcon;
        }
    }
}
