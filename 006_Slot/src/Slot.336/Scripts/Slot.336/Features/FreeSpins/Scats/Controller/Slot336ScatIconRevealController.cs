/*
 * Reveals cash icons on the view reels that are not new collection icons, then adds their values
 * to the footer win amount. Each icon's reveal animation and its fly effect run together, all
 * icons run at the same time, and the footer update starts only after every reveal has finished.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Fly;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Controller
{
    public class Slot336ScatIconRevealController
    {
        private const int WinAnimationDuration = 1000;

        private readonly Slot336FlyObjectIconProcessor _flyObjectIconProcessor;
        private readonly Slot336ScatIconAnimController _iconAnimController;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly ISlot336ScatDataProvider _dataProvider;

        public Slot336ScatIconRevealController(
            Slot336FlyObjectIconProcessor flyObjectIconProcessor,
            Slot336ScatIconAnimController iconAnimController,
            IFooterWinAmountController footerWinAmountController,
            ISlot336ScatDataProvider dataProvider)
        {
            _flyObjectIconProcessor = flyObjectIconProcessor;
            _iconAnimController = iconAnimController;
            _footerWinAmountController = footerWinAmountController;
            _dataProvider = dataProvider;
        }

        public async Task ProcessIconsAsync(CancellationToken token)
        {
            var extraIcons = _dataProvider.GetExtraScatIcons();
            // The query from the data provider is lazy, so it is evaluated here and again by Sum
            // below, both times from the current spin response.
            await Task.WhenAll(extraIcons.Select(i => ProcessIconAsync(i, token)));

            // With no extra icons the sum is 0, and the footer is set to its current value.
            var amountToAdd = extraIcons.Sum(i => i.Amount);
            var currentAmount = _footerWinAmountController.CurrentWinAmount;
            await _footerWinAmountController.SetAmountAsync(amountToAdd + currentAmount, WinAnimationDuration, token);
        }

        /// <summary>
        /// Completes only when both the reel animation and the fly effect from the icon's position
        /// have ended.
        /// </summary>
        public Task ProcessIconAsync(Slot336ScatIconDto dto, CancellationToken token)
        {
            return Task.WhenAll(
                _iconAnimController.ProcessIconAsync(dto, token),
                _flyObjectIconProcessor.FlyFromIconAsync(dto.Position, token));
        }
    }
}
