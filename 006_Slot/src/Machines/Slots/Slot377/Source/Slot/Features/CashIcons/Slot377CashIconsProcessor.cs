/*
 * Puts a cash icon reveal control over each cash icon found on the current spin's view reels,
 * skipping places that already have one. RemoveIcons takes all stuck icons away on request.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Model;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot377.Features.CashIcons
{
    /// <summary>
    /// Sticks a <see cref="Slot377CashIconRevelUiControl"/> over every cash icon of the current spin, and takes them away.
    /// </summary>
    public class Slot377CashIconsProcessor
    {
        private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;
        private readonly Slot377IconsConfig _iconsConfig;
        private readonly IStickyIconController _stickyIconController;

        public Slot377CashIconsProcessor(
            IResponseProvider<Slot377MaasSpinModel> responseProvider,
            Slot377IconsConfig iconsConfig,
            IStickyIconController stickyIconController)
        {
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _stickyIconController = stickyIconController;
        }

        public async Task CreateIcons(CancellationToken token)
        {
            // The null-conditional call leaves cashIcons null when there is no current response.
            var cashIcons = _responseProvider.Current?.ViewReels.Find(_iconsConfig.CashIconIds);
            if (cashIcons.IsNullOrEmpty())
            {
                return;
            }

            foreach (var iconIndex in cashIcons)
            {
                var position = iconIndex.AsPoint();
                // Skipping places that are already taken lets CreateIcons run again on the same
                // reels without sticking doubles.
                if (_stickyIconController.IsExists(position))
                {
                    continue;
                }

                // Icons are stuck one after another in the order Find returns, each named by its
                // drawable index.
                await _stickyIconController.StickAsync<Slot377CashIconRevelUiControl>(iconIndex.DrawableIndex.ToString(), position, token);
            }
        }

        public void RemoveIcons()
        {
            _stickyIconController.RemoveIcons();
        }
    }
}
