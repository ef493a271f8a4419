/*
 * Pays out one free spins shape reward, either as coins added to the footer win or as a jackpot.
 * For a jackpot, the reward type is mapped to a jackpot id through Slot379JackpotsConfig, and the
 * id can be shifted by the config's fast offset. The social path also plays the aggregator's win
 * animation, while the standard path updates the jackpot panel afterwards. Every path raises the
 * footer win by the reward value over FooterUpdateDuration.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Features.SocialJackpot;
using TelmeRia.Slot.Slot.Slot379.Model;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins
{
    public class Slot379FreeSpinsAwardsController
    {
        public const int DefaultMultiplier = 1;
        public const int FooterUpdateDuration = 1000;

        private readonly Slot379JackpotPopupController _jackpotPopupController;
        private readonly Slot379JackpotsConfig _jackpotsConfig;
        private readonly IJackpotTypeToIntegrationMappingConfig _jackpotTypeToIntegrationMapping;
        private readonly IJackpotPanelController _jackpotPanelController;
        private readonly Slot379SocialJackpotItemWinAggregator _socialJackpotAggregator;
        private readonly IFooterWinAmountController _footerWinAmountController;
        
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("Slot379FreeSpinsAwardsController");
        /// <summary>
        /// Virtual and true by default; when true, the id passed to the popup is shifted by
        /// FastOffset.
        /// </summary>
        public virtual bool UseFastJackpots { get; set; } = true;

        public Slot379FreeSpinsAwardsController(IJackpotTypeToIntegrationMappingConfig jackpotTypeToIntegrationMapping,
            IJackpotPanelController jackpotPanelController, 
            Slot379JackpotPopupController jackpotPopupController, 
            Slot379JackpotsConfig jackpotsConfig, 
            Slot379SocialJackpotItemWinAggregator socialJackpotAggregator, IFooterWinAmountController footerWinAmountController)
        {
            _jackpotTypeToIntegrationMapping = jackpotTypeToIntegrationMapping;
            _jackpotPanelController = jackpotPanelController;
            _jackpotPopupController = jackpotPopupController;
            _jackpotsConfig = jackpotsConfig;
            _socialJackpotAggregator = socialJackpotAggregator;
            _footerWinAmountController = footerWinAmountController;
        }

        public async Task AwardPrizeAsync(Slot379ShapeReward shapeReward, CancellationToken token)
        {
            // Failures never reach the caller. Cancellation is swallowed silently, and any other
            // exception, including a missing jackpot mapping, is only logged, so the returned task
            // completes normally.
            try
            {
                // The string comparison is ordinal and case-sensitive, so only exactly "COINS"
                // takes the coin path and every other type goes to the jackpot lookup.
                if (shapeReward.RewardType == "COINS")
                {
                    await AwardCoinsAsync((long) shapeReward.Value, token);
                    return;
                }

                var jackpotId = _jackpotsConfig.GetJackpotId(shapeReward.RewardType);
                await AwardJackpotAsync(jackpotId, (long) shapeReward.Value, token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }
        }

        private Task AwardCoinsAsync(long winAmount, CancellationToken token)
        {
            return AddWinToFooter(winAmount, token);
        }

        private Task AwardJackpotAsync(int jackpotId, long winAmount, CancellationToken token)
        {
            // Reverse lookup from id to jackpot type; First throws InvalidOperationException when
            // no entry has this id, and AwardPrizeAsync catches and logs it.
            var jackpotType = _jackpotTypeToIntegrationMapping.TypeToIdMapping.First(p => p.Value == jackpotId).Key;
            // The type comes from the unshifted id, and the shifted id is used for the popup; e.g.
            // id 3 with FastOffset 10 looks up the type of 3 and shows popup 13.
            var fastJackpotId = UseFastJackpots ? jackpotId + _jackpotsConfig.FastOffset : jackpotId;
            if (_jackpotsConfig.IsSocialJackpot(jackpotType))
            {
                return ProcessSocialJackpotAwardAsync(fastJackpotId, jackpotType, winAmount, token);
            }

            return ProcessStandardJackpotAwardAsync(fastJackpotId, winAmount, token);
        }

        private Task ProcessSocialJackpotAwardAsync(int jackpotId, NamedJackpot type, long winAmount, CancellationToken token)
        {
            // The three tasks run concurrently, and the returned task ends when all of them have
            // finished; this path never updates the jackpot panel.
            return Task.WhenAll(_socialJackpotAggregator.GetWinController(type).PlayCurrentWinAsync(winAmount, token), 
                _jackpotPopupController.ShowJackpotPopupAsync(jackpotId, DefaultMultiplier, winAmount, token), 
                AddWinToFooter(winAmount, token));
        }

        private async Task ProcessStandardJackpotAwardAsync(int jackpotId, long winAmount, CancellationToken token)
        {
            await Task.WhenAll(_jackpotPopupController.ShowJackpotPopupAsync(jackpotId, DefaultMultiplier, winAmount, token), 
                AddWinToFooter(winAmount, token));
            
            // The panel update waits until both the popup and the footer animation have completed.
            _jackpotPanelController.Update();
        }

        private Task AddWinToFooter(long delta, CancellationToken token)
        {
            // The amount is read at call time, so the target is the current amount plus delta;
            // e.g. 500 plus 250 animates to 750 over 1000 ms.
            var currentAmount = _footerWinAmountController.CurrentWinAmount;
            return _footerWinAmountController.SetAmountAsync(currentAmount + delta, FooterUpdateDuration, token);
        }
    }
}
