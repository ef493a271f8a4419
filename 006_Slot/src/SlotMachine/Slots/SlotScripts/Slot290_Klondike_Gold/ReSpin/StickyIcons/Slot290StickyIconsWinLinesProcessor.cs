/*
 * Plays the re-spin win presentation for sticky stacks on win lines. It takes the stacks from the
 * calculator, clears all held sticky icons and plays a sound. It then runs the footer win amount
 * count-up in parallel with, for each stack, creating a win icon that is placed on the grid,
 * registered in the holder and animated. Nothing happens when no stack is on a win line.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Icon;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using Monosyne;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons
{
    public class Slot290StickyIconsWinLinesProcessor
    {
        private readonly Slot290StickyIconsHolder _iconsHolder;
        private readonly Slot290StickyIconsWinLinesCalculator _winLinesCalculator;
        private readonly Slot290StickyIconsFactory _iconsFactory;
        private readonly Slot290ReSpinConfig _reSpinConfig;
        private readonly ISlot290SoundPlayer _soundPlayer;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly IReelEngine _reelEngine;

        public Slot290StickyIconsWinLinesProcessor(Slot290StickyIconsHolder iconsHolder,
                                                   Slot290StickyIconsWinLinesCalculator winLinesCalculator,
                                                   Slot290StickyIconsFactory iconsFactory,
                                                   Slot290ReSpinConfig reSpinConfig,
                                                   ISlot290SoundPlayer soundPlayer,
                                                   IResponseProvider<SpinResponse> responseProvider,
                                                   IFooterWinAmountController footerWinAmountController,
                                                   IReelEngine reelEngine)
        {
            _iconsHolder = iconsHolder;
            _winLinesCalculator = winLinesCalculator;
            _iconsFactory = iconsFactory;
            _reSpinConfig = reSpinConfig;
            _soundPlayer = soundPlayer;
            _responseProvider = responseProvider;
            _footerWinAmountController = footerWinAmountController;
            _reelEngine = reelEngine;
        }

        public async Task PlayWinLinesAsync(CancellationToken token)
        {
            // ToList materializes the lazy calculator result before ClearAll. The calculator reads
            // the holder while it enumerates, so clearing first would leave it nothing to find.
            var expandedStickyIcons = _winLinesCalculator.GetExpandedStickyIcons().ToList();
            if (expandedStickyIcons.Any())
            {
                _iconsHolder.ClearAll();
                _soundPlayer.PlaySound();
                await Task.WhenAll(
                    ShowWinLinesAsync(expandedStickyIcons, token),
                    UpdateWinAmountAsync(token));
            }
        }

        private Task UpdateWinAmountAsync(CancellationToken token)
        {
            // Shows the collapsing win amount, or the free-spins amount when the response has any
            // free spins.
            long amount = _responseProvider.Current.CollapsingWinAmount;
            if (_responseProvider.Current.FreeSpins.Count > 0)
            {
                amount = (long)_responseProvider.Current.FreeSpinsAmount;
            }

            return _footerWinAmountController.SetAmountAsync(amount, _reSpinConfig.IncrementWinBoxDelay, token);
        }

        private Task ShowWinLinesAsync(IEnumerable<Slot280PositionedItemInfo> icons, CancellationToken token)
        {
            // All stack icons are created and animated at the same time, and the task ends when
            // every win animation has finished.
            return Task.WhenAll(icons.Select(d => ShowWinLineAsync(d, token)));
        }

        private async Task ShowWinLineAsync(Slot280PositionedItemInfo iconData, CancellationToken token)
        {
            Slot290ReSpinsStickyIconUiControl icon = await _iconsFactory.CreateWinIconAsync(iconData, token);
            var symbolSize = _reelEngine.ReelConfig.SymbolSize;
            icon.TransformModel.Position = new Vector2D(symbolSize.X * iconData.Position.X, symbolSize.Y * iconData.Position.Y);
            // The icon is registered with the stack size from the calculator into a holder that
            // ClearAll emptied earlier.
            _iconsHolder.AddIcon(icon, iconData.Position, iconData.Size);
            await icon.WinAsync(token);
        }
    }
}
