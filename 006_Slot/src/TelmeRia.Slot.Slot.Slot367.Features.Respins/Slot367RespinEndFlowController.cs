/*
 * Plays the end-of-respin presentation and raises the footer win to the round total. If the view
 * holds exactly 13 cash icons, a jackpot popup is awarded first. Then, for each lion side of the
 * respin mode, three things run together: the win box, a delayed lion roar, and an icon-by-icon
 * trail-and-prize sequence. In BothLions mode the left side finishes before the right side starts.
 * Finally, the footer counts up to the win box total plus any mega prize and carried-over
 * free-spin win, while the footer trails play.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky;
using TelmeRia.Slot.Slot.Slot367.Features.Respins.Winbox;
using TelmeRia.Slot.Slot.Slot367.Model;
using TelmeRia.Slot.Slot.Slot367.Popups.Jackpots;
using Monosyne;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins
{
    internal class Slot367RespinEndFlowController
    {
        private const int WinFooterAnimationDuration = 500;
        /// <summary>
        /// This evaluates to 400: the wait before the final footer count-up begins.
        /// </summary>
        private const int FooterAnimDelay = WinFooterAnimationDuration - 100;
        /// <summary>
        /// Jackpot amounts are used unscaled. Coin prizes are scaled by the bet per line in
        /// GetChipValueBySide.
        /// </summary>
        private const int JackpotMultiplier = 1;
        private const int FooterUpdateDelay = 500;
        private const int EndFlowDelay = 1000;
        private const int StepFlowDelay = 300;
        private const int PopupDelay = 600;

        /// <summary>
        /// Exactly this many cash icons on the view triggers the mega jackpot award, before any
        /// coins are collected.
        /// </summary>
        private const int WinMegaJackpotRequiredIcons = 13;

        private readonly Slot367LionsController _lionsController;

        private readonly Slot367RespinWinBoxController _winBoxController;
        private readonly Slot367TrailsWinBoxController _trailsWinBoxController;
        private readonly IResponseProvider<Slot367MaasSpinModel> _maasResponseProvider;

        private readonly Slot367IconsConfig _iconsConfig;

        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;

        private readonly ISlot367ChipsValueProvider _chipsValueProvider;

        private readonly Slot367JackpotPopupController _popupController;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly Slot367FooterTrailController _footerTrailController;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly Slot367ParamsConfig _paramsConfig;
        private readonly IFramePulse _framePulse;

        private readonly IStickyIconController _stickyIconController;
        public Slot367RespinEndFlowController(
            Slot367LionsController lionsController,
            Slot367RespinWinBoxController winBoxController,
            Slot367TrailsWinBoxController trailsWinBoxController,
            IResponseProvider<Slot367MaasSpinModel> maasResponseProvider,
            Slot367IconsConfig iconsConfig,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            ISlot367ChipsValueProvider chipsValueProvider,
            Slot367JackpotPopupController popupController,
            Slot367FooterTrailController footerTrailController,
            IBetManagerProvider betManagerProvider,
            Slot367ParamsConfig paramsConfig,
            IFooterWinAmountController footerWinAmountController,
            IFramePulse framePulse,
            IStickyIconController stickyIconController)
        {
            _lionsController = lionsController;
            _winBoxController = winBoxController;
            _trailsWinBoxController = trailsWinBoxController;
            _maasResponseProvider = maasResponseProvider;
            _iconsConfig = iconsConfig;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _chipsValueProvider = chipsValueProvider;
            _popupController = popupController;
            _footerTrailController = footerTrailController;
            _betManagerProvider = betManagerProvider;
            _paramsConfig = paramsConfig;
            _footerWinAmountController = footerWinAmountController;
            _framePulse = framePulse;
            _stickyIconController = stickyIconController;
        }

        public async Task PlayFlowAsync(CancellationToken token)
        {
            var leftTasks = new List<Task>();
            var rightTasks = new List<Task>();
            var respinMode = _maasResponseProvider.Current.RespinMode;
            var icons = GetIcons();

            var megaJackpotPrize = 0L;
            var winSum = 0L;
            // During free spins, the previous response's accumulated win is carried in, so the
            // footer counts from the round total. With no previous response, it stays 0.
            if (_maasResponseProvider.Current.TotalFreeSpinCount > 0 && _maasResponseProvider.Previous != null)
            {
                winSum = _maasResponseProvider.Previous.AccumulatedWin;
            }
            
            //#### Mega Jackpot ####
            if (icons.Count == WinMegaJackpotRequiredIcons)
            {
                // The mega award uses the jackpot id mapped to NamedJackpot.Minor. Its popup is
                // awaited before the jackpot value is read.
                var jackpotId = _typeToIdMappingConfig.TypeToIdMapping[NamedJackpot.Minor];
                
                await _popupController.AddJackpotPopupAsync(jackpotId, token);
                
                megaJackpotPrize = _popupController.GetJackpotValue(jackpotId);
                
                // The footer shows the carried win plus the mega prize right away. The same two
                // values are added again to the win box total in the final footer update.
                await _footerWinAmountController.SetAmountAsync(winSum + megaJackpotPrize, WinFooterAnimationDuration, token);
            }

            //#### Coins ####
            if (respinMode == Slot367RespinMode.BothLions)
            {
                leftTasks.Add(_winBoxController.ShowWinBoxAsync(Slot367RespinMode.LeftLion, token));
                leftTasks.Add(PlayLionRoarWithDelayAsync(Slot367RespinMode.LeftLion, token));
                leftTasks.Add(AddRaysCompositeTasks(icons, Slot367RespinMode.LeftLion, token));

                await Task.WhenAll(leftTasks);
                
                rightTasks.Add(_winBoxController.ShowWinBoxAsync(Slot367RespinMode.RightLion, token));
                rightTasks.Add(PlayLionRoarWithDelayAsync(Slot367RespinMode.RightLion, token));
                rightTasks.Add(AddRaysCompositeTasks(icons, Slot367RespinMode.RightLion, token));
                
                await Task.WhenAll(rightTasks);
            }
            else
            {
                // Any mode other than BothLions is passed through unchanged as a single side.
                leftTasks.Add(_winBoxController.ShowWinBoxAsync(respinMode, token));
                leftTasks.Add(PlayLionRoarWithDelayAsync(respinMode, token));
                leftTasks.Add(AddRaysCompositeTasks(icons, respinMode, token));
                
                await Task.WhenAll(leftTasks);
            }

            await GameTimer.Wait(FooterUpdateDelay, _framePulse, token);
            // Example: a win box total of 1,200, no mega prize and a carried free-spin win of 300
            // set the footer to 1,500. The flow then ends after EndFlowDelay.
            await Task.WhenAll(ShowFooterCoinsUpdateAsync(_winBoxController.GetTotalWin() + megaJackpotPrize + winSum, token), _footerTrailController.PlayTrailsAsync(respinMode, token));
            
            await GameTimer.Wait(EndFlowDelay, _framePulse, token);
        }

        private async Task ShowFooterCoinsUpdateAsync(long amount, CancellationToken token)
        {
            await GameTimer.Wait(FooterAnimDelay, _framePulse, token);
            await _footerWinAmountController.SetAmountAsync(amount, WinFooterAnimationDuration, token);
        }

        private async Task AddRaysCompositeTasks(IReadOnlyList<IconIndex> iconIndexes, Slot367RespinMode respinMode, CancellationToken token)
        {
            // The first pause lets the win box appear. Icons are then handled strictly one at a
            // time, in the order GetIcons returns them.
            await GameTimer.Wait(500, _framePulse, token);
            foreach (var icon in iconIndexes)
            {
                // The highlight is started without awaiting. The trail toward the win box is
                // awaited before the icon's prize is added.
                HighlightIcon(icon, respinMode, token);

                await _trailsWinBoxController.PlayTrailAsync(icon, respinMode, token);

                // The BothLions branches would add the left prize and then the right prize of one
                // icon. PlayFlowAsync passes only single sides here.
                if (respinMode == Slot367RespinMode.LeftLion || respinMode == Slot367RespinMode.BothLions)
                {
                    await AddPrizeAsync(icon, Slot367ScatPrizeSide.LeftPrize, token);
                }
                
                if (respinMode == Slot367RespinMode.RightLion || respinMode == Slot367RespinMode.BothLions)
                {
                    await AddPrizeAsync(icon, Slot367ScatPrizeSide.RightPrize, token);
                }
            }
        }

        private void HighlightIcon(IconIndex icon, Slot367RespinMode respinMode, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                return;

            // The sticky icon control at the cash icon's position reveals the prize for each side
            // being paid.
            var stickyIcon = _stickyIconController.GetIcon<Slot367StickyIconUiControl>(icon.AsPoint());
            if(respinMode == Slot367RespinMode.LeftLion || respinMode == Slot367RespinMode.BothLions)
            {
                stickyIcon.ShowLeftPrizeAfterRight(token);
            }

            if (respinMode == Slot367RespinMode.RightLion || respinMode == Slot367RespinMode.BothLions)
            {
                stickyIcon.ShowRightPrizeAfterLeft(token);
            }
        }

        private async Task AddPrizeAsync(IconIndex icon, Slot367ScatPrizeSide prizeSide, CancellationToken token)
        {
            // For a jackpot, value is a jackpot id rather than an amount. It is converted through
            // the popup controller into the jackpot's value.
            var value = GetChipValueBySide(icon.AsPoint(), prizeSide, out var isJackpot);

            var leftAmount = 0L;
            var rightAmount = 0L;
            // Only the side being paid gets a non-zero amount. For example, the win box receives
            // (250, 0) for a left coin and (0, 250) for a right one.
            if(prizeSide == Slot367ScatPrizeSide.LeftPrize)
            {
                leftAmount = isJackpot
                    ? _popupController.GetJackpotValue((int)value)
                    : value;
            }
            else
            {
                rightAmount = isJackpot
                    ? _popupController.GetJackpotValue((int)value)
                    : value;
            }
            await _winBoxController.AddAmountsAsync(token, leftAmount, rightAmount);
            // The jackpot popup opens only after the win box has taken the amount.
            if (isJackpot)
            {
                await AddJackpotPopupAsync((int)value, token);
            }
        }

        private async Task AddJackpotPopupAsync(int jackpotId, CancellationToken token)
        {
            //Evitar que aparezca un jp antes que el otro
            await GameTimer.Wait(PopupDelay, _framePulse, token);

            await _popupController.AddJackpotPopupAsync(jackpotId, token);
        }

        private long GetChipValueBySide(Point iconPosition, Slot367ScatPrizeSide prizeSide, out bool isJackpot)
        {
            var value = 0L;
            // If the chip, its prize map or the requested side is missing, value stays at 0.
            _chipsValueProvider.GetChipValue(iconPosition, false, false)?.PrizesByScatSide?.TryGetValue(prizeSide, out value);
            // Values below the id mapped to NamedJackpot.Minor are read as jackpot ids and
            // returned times 1. Other values are scaled by FeatureValue / LinesCount. For example,
            // a coin value of 5 with FeatureValue 100 and 20 lines gives 5 * (100 / 20) = 25.
            isJackpot = value < _typeToIdMappingConfig.TypeToIdMapping[NamedJackpot.Minor];
            var jackpotMultiplier = isJackpot
                ? JackpotMultiplier
                : _betManagerProvider.BetManager.FeatureValue / _paramsConfig.LinesCount;
            return value * jackpotMultiplier;
        }

        private async Task AddTaskWithDelay(Task t, CancellationToken token)
        {
            await GameTimer.Wait(StepFlowDelay, _framePulse, token);
            await t;
        }

        private async Task PlayLionRoarWithDelayAsync(Slot367RespinMode respinMode, CancellationToken token)
        {
            // The roar is staggered after the win box, which PlayFlowAsync starts at the same
            // moment.
            await GameTimer.Wait(StepFlowDelay, _framePulse, token);
            await _lionsController.GetLionRoarActions(token, respinMode);
        }

        private List<IconIndex> GetIcons()
        {
            // Finds the positions of the first configured cash icon id on the current view. These
            // positions feed both the 13-icon check and the per-icon prize loop.
            var scatIcons = _maasResponseProvider.Current.ViewReels
                .Find(new[] { _iconsConfig.CashIconIds[0] });

            return scatIcons?.ToList();
        }
    }
}
