/*
 * Pays out the scatter wheel icons at the end of the re-spins. For each sticky icon it builds a
 * position key, looks up a won prize in the current spin response, plays the icon's win animation
 * and then adds the prize to the footer win meter. A coin prize is scaled by the bet's feature
 * value over the line count. A jackpot prize's Value is used as a jackpot id: a popup is added and
 * the jackpot's value goes to the footer. The icons are awaited one after another, so the footer
 * increments in list order.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky;
using TelmeRia.Slot.Slot.Slot354.Jackpots;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin
{
    internal class Slot354ScatterWheelController
    {
        /// <summary>
        /// The pause, through GameTimer, before each footer update; jackpots get it once more
        /// before the popup.
        /// </summary>
        private const int FooterAnimDelay = 100;
        /// <summary>
        /// Passed to the footer calculator as the duration of the amount animation.
        /// </summary>
        private const int WinFooterAnimationDuration = 500;

        private readonly IResponseProvider<Slot354MaasSpinModel> _maasResponseProvider;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly Slot354JackpotPopupController _jackpotPopupController;
        private readonly IFooterWinAmountCalculatorController _footerWinAmountCalculatorController;
        private readonly IFramePulse _framePulse;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly Slot354ParamsConfig _slotConfig;

        public Slot354ScatterWheelController(
            IResponseProvider<Slot354MaasSpinModel> maasResponseProvider,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            Slot354JackpotPopupController jackpotPopupController,
            IFooterWinAmountCalculatorController footerWinAmountCalculatorController,
            IFramePulse framePulse,
            IBetManagerProvider betManagerProvider,
            Slot354ParamsConfig slotConfig)
        {
            _maasResponseProvider = maasResponseProvider;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _jackpotPopupController = jackpotPopupController;
            _footerWinAmountCalculatorController = footerWinAmountCalculatorController;
            _framePulse = framePulse;
            _betManagerProvider = betManagerProvider;
            _slotConfig = slotConfig;
        }

        public async Task PlayScatterWheelIconsAnimAsync(
            List<Slot354StickyIconUiControl> scatterWheelIcons, CancellationToken token)
        {
            // With no response or no won-prize data, no icon plays and the footer is left
            // unchanged.
            var prizes = _maasResponseProvider.Current?.EndRespinWheelWonPrize;
            if (prizes == null) return;

            foreach (var icon in scatterWheelIcons)
            {
                // An icon at X=2, Y=1 gives the key "P_2_1"; an icon with no entry under its key
                // is skipped.
                var id = $"P_{icon.CurrentPosition.X}_{icon.CurrentPosition.Y}";
                if (!prizes.WonPrizesModels.TryGetValue(id, out var prize)) continue;

                // The scaled value is written back into the prize model, so the animation and the
                // footer both see it; a second call on the same model would scale it again.
                ApplyPrizeMultipliers(prize);
                await icon.PlayScatterWheelWinAsync(prize, _typeToIdMappingConfig.TypeToIdMapping, token);

                if (prize.WheelPrizeType != WheelPrizeTypeEnum.Jackpot)
                {
                    await ShowFooterCoinsUpdateAsync(prize.Value, token);
                    continue;
                }

                // Jackpot prizes wait here and again inside ShowFooterCoinsUpdateAsync, once
                // before the popup and once before the footer update.
                await GameTimer.Wait(FooterAnimDelay, _framePulse, token);

                // For jackpot prizes Value holds the jackpot id rather than an amount.
                var jackpotId = (int)prize.Value;
                await _jackpotPopupController.AddJackpotPopupAsync(jackpotId, token);
                // The footer gets the jackpot value from the popup controller, not prize.Value.
                await ShowFooterCoinsUpdateAsync(_jackpotPopupController.GetJackpotValue(jackpotId), token);
            }
        }

        private async Task ShowFooterCoinsUpdateAsync(long amount, CancellationToken token)
        {
            await GameTimer.Wait(FooterAnimDelay, _framePulse, token);
            await _footerWinAmountCalculatorController.AddAmountAsync(amount, WinFooterAnimationDuration, token);
        }

        private void ApplyPrizeMultipliers(Slot354WheelPrizesModel prize)
        {
            if (prize.WheelPrizeType == WheelPrizeTypeEnum.Coins)
            {
                // Multiplication runs before division, so with Value 200, FeatureValue 50 and
                // LinesCount 25 the result is 200*50/25 = 400; integer division drops any
                // fraction.
                prize.Value = prize.Value * _betManagerProvider.BetManager.FeatureValue / _slotConfig.LinesCount;
            }
        }
    }
}
