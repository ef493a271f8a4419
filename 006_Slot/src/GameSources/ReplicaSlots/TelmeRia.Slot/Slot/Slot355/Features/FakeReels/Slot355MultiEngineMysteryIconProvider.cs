using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot355.Model;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot355.Features.FakeReels
{
    /// <summary>
    /// Get mystery icon for fake reels.
    /// Use different between game config and spin answer.
    /// </summary>
    public class Slot355MultiEngineMysteryIconProvider : ISlot355MultiEngineMysteryIconProvider
    {
        private readonly IResponseProvider<Slot355MaasSpinModel> _maasSpinResponseProvider;
        private readonly IResponseProvider<Slot355MaasStartGameModel> _maasStartGameResponseProvider;
        private readonly Slot355IconsConfig _iconsConfig;

        public Slot355MultiEngineMysteryIconProvider(IResponseProvider<Slot355MaasSpinModel> maasSpinResponseProvider, IResponseProvider<Slot355MaasStartGameModel> maasStartGameResponseProvider, Slot355IconsConfig iconsConfig)
        {
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
            _iconsConfig = iconsConfig;
        }

        /// <summary>
        /// Retrieves the selected mystery icon based on different conditions or defaults to a random regular icon.
        /// </summary>
        /// <returns>
        /// An int representing the selected mystery icon, or a random regular icon if none is specified.
        /// </returns>
        public int GetMysteryIcon()
        {
            // Check if the mystery icon is available from the MaaS spin response; otherwise, use the MaaS start game response.
            int selectedIcon = _maasSpinResponseProvider.Current?.MysteryFakeReelsIconIdReplacement ??
                               _maasStartGameResponseProvider.Current.MysteryFakeReelsIconIdReplacement;

            // If no mystery icon is selected, pick a random icon from the default regular icons.
            if (selectedIcon == 0)
            {
                selectedIcon = _iconsConfig.RegularIcons.RandomElement();
            }
            
            return selectedIcon;
        }

        public int GetMysteryIconPlaceholder() => _iconsConfig.MysteryIcon;
    }
}
