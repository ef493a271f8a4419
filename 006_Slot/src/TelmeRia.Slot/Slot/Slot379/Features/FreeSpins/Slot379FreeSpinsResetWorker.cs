/*
 * Resets the board between super free spin rounds, but only when the current spin response carries
 * SuperFreeSpinsInfo. DoWorkAsync first puts the footer into its busy stop state, clears the win
 * and dims the icons, then awaits the super free spins popup. After the popup it clears shapes and
 * the table, replaces the response's view reels with a grid that has scatters only at the locked
 * positions, and reapplies sticky icons. It then undims the icons and updates the jackpot panel,
 * the round counter and the free spin indicator. It ends by creating the walking anticipator and
 * pausing for DelayShow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Features.Background;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.SuperFreeSpins;
using TelmeRia.Slot.Slot.Slot379.Features.ViewReels;
using TelmeRia.Slot.Slot.Slot379.Model;
using TelmeRia.Slot.Slot.Slot305.ReSpins.IconsChanger;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Workers
{
    internal class Slot379FreeSpinsResetWorker : IWorker
    {
        /// <summary>
        /// Length of the closing pause, passed to GameTimer.Wait after the walking icons are
        /// created.
        /// </summary>
        private const int DelayShow = 1000;
        private readonly Slot379IconsConfig _iconsConfig;
        private readonly Slot379ParamsConfig _paramsConfig;
        private readonly Show379ShowSuperFreeSpinsPopupController _showSuperFreeSpinsPopupController;
        private readonly Slot379FreeSpinStickyController _freeSpinStickyController;
        private readonly IResponseProvider<Slot379MaasSpinModel> _maasSpinResponseProvider;
        private readonly Slot379FreeSpinShapeController _freeSpinShapeController;
        private readonly ISlot379ViewReelsSetter _viewReelsSetter;
        private readonly Slot379SuperFreeSpinsRoundsCounterController _roundsCounterController;
        private readonly ICustomFreeSpinsIndicatorController _freeSpinsIndicatorController;
        private readonly ISpinStopFooter _footer;
        private readonly Slot379FreeSpinRecoveryController _recoveryController;
        private readonly Slot379StickyIconsProvider _slot379StickyIconsProvider;
        private readonly IFooterWinAmountController _winAmountController;
        private readonly Slot305IconsDimmer _iconsDimmer;
        private readonly IWalkingIconsController _walkingIconsController;
        private readonly IJackpotPanelController _jackpotPanelController;

        public Slot379FreeSpinsResetWorker(
            Slot379IconsConfig iconsConfig,
            Slot379ParamsConfig paramsConfig,
            Show379ShowSuperFreeSpinsPopupController showSuperFreeSpinsPopupController,
            IResponseProvider<Slot379MaasSpinModel> maasSpinResponseProvider,
            Slot379FreeSpinStickyController freeSpinStickyController,
            Slot379FreeSpinShapeController freeSpinShapeController,
            ISlot379ViewReelsSetter viewReelsSetter,
            Slot379SuperFreeSpinsRoundsCounterController roundsCounterController,
            ISpinStopFooter footer,
            ICustomFreeSpinsIndicatorController freeSpinsIndicatorController,
            Slot379FreeSpinRecoveryController recoveryController,
            Slot379StickyIconsProvider slot379StickyIconsProvider,
            IFooterWinAmountController winAmountController,
            Slot305IconsDimmer iconsDimmer,
            IWalkingIconsController walkingIconsController,
            IJackpotPanelController jackpotPanelController)
        {
            _iconsConfig = iconsConfig;
            _paramsConfig = paramsConfig;
            _showSuperFreeSpinsPopupController = showSuperFreeSpinsPopupController;
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _freeSpinStickyController = freeSpinStickyController;
            _freeSpinShapeController = freeSpinShapeController;
            _viewReelsSetter = viewReelsSetter;
            _roundsCounterController = roundsCounterController;
            _footer = footer;
            _freeSpinsIndicatorController = freeSpinsIndicatorController;
            _recoveryController = recoveryController;
            _slot379StickyIconsProvider = slot379StickyIconsProvider;
            _winAmountController = winAmountController;
            _iconsDimmer = iconsDimmer;
            _walkingIconsController = walkingIconsController;
            _jackpotPanelController = jackpotPanelController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            var superFsInfo = _maasSpinResponseProvider.Current.SuperFreeSpinsInfo;

            // Without super free spins info there is no round to reset, so the worker returns and
            // leaves the footer and reels untouched.
            if (superFsInfo == null)
            {
                return;
            }

            _footer.ToBusyStop();
            _footer.ResetWin();
            _winAmountController.Reset();
            // Icons stay dimmed while the popup is up and are undimmed only once the new grid is
            // in place.
            _iconsDimmer.DimIcons();

            await ShowPopupAsync(superFsInfo, token);

            // Shapes and table are cleared after the popup returns, so the previous round's board
            // stays visible behind the popup.
            CleanTable();
            // ViewReels on the current response is overwritten in place, before the sticky icons
            // and walking icons are set up below.
            _maasSpinResponseProvider.Current.ViewReels = GetViewReels(superFsInfo.LockedIcons);
            _slot379StickyIconsProvider.SetReSpinsIcons();
            _iconsDimmer.UndimIcons();
            _jackpotPanelController.Update();
            // The counter is given CurrentRound + 1, so a CurrentRound of 0 with TotalRounds 3 is
            // passed as 1 and 3.
            _roundsCounterController.Show(superFsInfo.CurrentRound + 1, superFsInfo.TotalRounds);
            _freeSpinsIndicatorController.UpdateIndicator(_maasSpinResponseProvider.Current.CurrentFreeSpinCount);
            await _walkingIconsController.CreateIconsAsync(token);

            await GameTimer.Wait(DelayShow, token: token).WithCancellation(token);
        }

        /// <summary>
        /// Passes the locked icon count, a fixed 0, the current free spin count and the mode id to
        /// the popup controller. The locked icon count is read through the response provider rather
        /// than from the superFsInfo argument.
        /// </summary>
        private Task ShowPopupAsync(Slot379SuperFreeSpinsInfo superFsInfo, CancellationToken token)
        {
            var lockedIconsCount = _maasSpinResponseProvider.Current.SuperFreeSpinsInfo.LockedIcons.Count;
            var currentFsCount = _maasSpinResponseProvider.Current.CurrentFreeSpinCount;
            var freeSpinModeId = superFsInfo.FreeSpinModeId;
            return _showSuperFreeSpinsPopupController.ShowPopupAsync(lockedIconsCount, 0, currentFsCount, freeSpinModeId, token);
        }

        private void CleanTable()
        {
            _freeSpinShapeController.ClearShapes();
            _viewReelsSetter.CleanTable();
        }

        /// <summary>
        /// Builds a grid indexed [line][reel] where a cell is ScatterIcon when positions holds the
        /// key P_line_reel and EmptyIcon otherwise. For example, with LineCount 3, ReelCount 5 and
        /// positions ["P_1_2"], row 1 gets a scatter at index 2 and the other 14 cells are empty.
        /// Keys outside the configured range match no cell and are ignored, and positions must not
        /// be null.
        /// </summary>
        private List<List<int>> GetViewReels(List<string> positions)
        {
            var viewReels = new List<List<int>>();

            for (var i = 0; i < _paramsConfig.LineCount; i++)
            {
                viewReels.Add(new List<int>());

                for (var j = 0; j < _paramsConfig.ReelCount; j++)
                {
                    var key = $"P_{i}_{j}";
                    viewReels[i].Add(positions.Contains(key) ? _iconsConfig.ScatterIcon : _iconsConfig.EmptyIcon);
                }
            }

            return viewReels;
        }
    }
}
