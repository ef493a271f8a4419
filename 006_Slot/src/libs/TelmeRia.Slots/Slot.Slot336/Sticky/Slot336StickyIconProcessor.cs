/*
 * Places a sticky cash icon on every position where the current view reels show a cash icon,
 * skipping positions that already hold one. For each icon it sets the colour and the jackpot
 * state, and it writes the coin value for non-jackpot chips. Positions and icon ids come from
 * Slot336StickyIconsProvider, chip values from the chips value provider, and the jackpot ids and
 * states from the cash icons config.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Configs;

namespace TelmeRia.Slot.Slot.Slot336.Sticky
{
    public class Slot336StickyIconProcessor : ISlot336StickyIconProcessor
    {
        private readonly IStickyIconController _stickyIconController;
        private readonly Slot336StickyIconsProvider _stickyIconsProvider;
        private readonly ISlot336ChipsValueProvider _chipsValueProvider;
        private readonly ISlot336CashIconsConfig _cashIconsConfig;

        public Slot336StickyIconProcessor(IStickyIconController stickyIconController,
                                          Slot336StickyIconsProvider stickyIconsProvider,
                                          ISlot336ChipsValueProvider chipsValueProvider,
                                          ISlot336CashIconsConfig cashIconsConfig)
        {
            _stickyIconController = stickyIconController;
            _stickyIconsProvider = stickyIconsProvider;
            _chipsValueProvider = chipsValueProvider;
            _cashIconsConfig = cashIconsConfig;
        }

        public async Task ProcessStickyIconsAsync(bool isAnimated, bool isRecovery, CancellationToken token)
        {
            var iconInfos = _stickyIconsProvider.GetStickyIcons();

            // Icons are stuck one after another in provider order; each is awaited before the next
            // begins.
            foreach (var iconInfo in iconInfos)
            {
                // The icon is read again from the view reels at the info's position, which
                // supplies the drawable id that the info lacks.
                var icon = _stickyIconsProvider.GetStickyIcon(iconInfo.Position.X, iconInfo.Position.Y);

                await ProcessIconInfoAsync(icon, iconInfo, isAnimated, token);
            }
        }

        public async Task ProcessIconInfoAsync(IconIndex icon, Slot336CashIconInfo iconInfo, bool isAnimated, CancellationToken token)
        {
            var iconId = icon.DrawableIndex;

            // A second pass over the same reels adds nothing at positions that already have a
            // sticky icon, so new cash icons are added without duplicating old ones.
            if (_stickyIconController.IsExists(iconInfo.Position))
            {
                return;
            }

            var iconControl = await _stickyIconController.StickAsync<Slot336StickyIconUiControl>(icon.ToString(), iconInfo.Position, token);
            bool isJackpotChip = _cashIconsConfig.JackpotChipIconIds.Contains(iconId);
            string jackpotState = GetJackpotStateByIconId(iconId);
            // The value is requested for jackpot chips as well, with the flag passed through, but
            // it is written to the control only for non-jackpot chips.
            long chipValue = _chipsValueProvider.GetChipValue(iconId, iconInfo.Position, isJackpotChip);

            // Show must come after StickAsync, since the control only exists once that call
            // finishes.
            iconControl.Show(isAnimated, iconInfo.ColorId, jackpotState);

            if (!isJackpotChip)
            {
                iconControl.SetCoinValue(chipValue);
            }
        }

        /// <summary>
        /// Returns null for an id outside JackpotChipIconIds, which Show treats as no jackpot
        /// suffix; otherwise returns the state mapped to that id.
        /// </summary>
        public string GetJackpotStateByIconId(int iconId)
        {
            if (!_cashIconsConfig.JackpotChipIconIds.Contains(iconId))
            {
                return null;
            }

            return _cashIconsConfig.JackpotCashIconStateMapping[iconId];
        }

        public void RemoveIcons()
        {
            _stickyIconController.RemoveIcons();
        }
    }
}
