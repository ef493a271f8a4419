/*
 * Chooses the real icon that a mystery symbol shows and the placeholder icon that stands for it.
 * The choice takes the current spin response first, then the start-game response, then a random
 * regular icon.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Model;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot401.FakeReels
{
    public class Slot401MultiEngineMysteryIconProvider : ISlot355MultiEngineMysteryIconProvider
    {
        private readonly IResponseProvider<Slot401MaasSpinModel> _maasSpinResponseProvider;
        private readonly IResponseProvider<Slot401MaasStartGameModel> _maasStartGameResponseProvider;
        private readonly Slot401IconsConfig _iconsConfig;

        public Slot401MultiEngineMysteryIconProvider(IResponseProvider<Slot401MaasSpinModel> maasSpinResponseProvider,
            IResponseProvider<Slot401MaasStartGameModel> maasStartGameResponseProvider,
            Slot401IconsConfig iconsConfig)
        {
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
            _iconsConfig = iconsConfig;
        }

        public int GetMysteryIcon()
        {
            // The start-game response is read only when there is no current spin response or that
            // response has no mystery icon; this fallback expects the start-game Current to be
            // set.
            var mysteryIcon = _maasSpinResponseProvider.Current?.MysteryIcon ??_maasStartGameResponseProvider.Current.MysteryIcon;
            if (mysteryIcon == null)
            {
                return RandomUtils.RandomElement(_iconsConfig.RegularIcons);
            }

            // An IconId of 0 counts as no icon, so it also falls back to a random pick from
            // RegularIcons.
            return mysteryIcon.IconId != 0 ? mysteryIcon.IconId : RandomUtils.RandomElement(_iconsConfig.RegularIcons);
        }

        public int GetMysteryIconPlaceholder()
        {
            return _iconsConfig.MysteryIcon;
        }
    }
}
