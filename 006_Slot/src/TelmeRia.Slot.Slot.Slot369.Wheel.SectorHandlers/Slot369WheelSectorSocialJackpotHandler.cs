/*
 * Handles a wheel stop on the mega social jackpot sector. It resets the footer to the accumulated
 * free-spin win and turns off the social jackpot anticipation. It takes the prize from the first
 * social jackpot entry in the server response and stores it as the response's win. The win is then
 * played on the social jackpot item, a popup with a fixed jackpot id is queued and shown, and the
 * footer counts the prize up. Each await completes before the next step starts, so these steps
 * play one after another.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Slot.Slot.Slot369.Config;

namespace TelmeRia.Slot.Slot.Slot369.Wheel.SectorHandlers
{
    public class Slot369WheelSectorSocialJackpotHandler : ISlot369WheelSectorHandler
    {
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly ISocialJackpotItemAnticipationController _anticipationController;
        private readonly ISocialJackpotItemController _socialJackpotController;
        private readonly IFooterWinAmountCalculatorController _winAmountCalculatorController;
        private readonly IResponseProvider<Slot369MaasSpinModel> _modelProvider;
        private readonly IFooterWinAmountController _winAmountController;

        /// <summary>
        /// Fixed popup id for this jackpot. It comes from this field, not from the wheel config
        /// mapping that the regular jackpot handler uses.
        /// </summary>
        private int _megaJackpotId = 3;

        public Slot369WheelSectorSocialJackpotHandler(
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IJackpotPopupController jackpotPopupController,
            ISocialJackpotItemAnticipationController anticipationController,
            ISocialJackpotItemController socialJackpotController,
            IFooterWinAmountCalculatorController winAmountCalculatorController,
            IResponseProvider<Slot369MaasSpinModel> modelProvider,
            IFooterWinAmountController winAmountController
        )
        {
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotPopupController = jackpotPopupController;
            _anticipationController = anticipationController;
            _socialJackpotController = socialJackpotController;
            _winAmountCalculatorController = winAmountCalculatorController;
            _modelProvider = modelProvider;
            _winAmountController = winAmountController;
        }

        /// <summary>
        /// The returned constant is what the result processor compares with a sector's FeatureType
        /// to pick this handler.
        /// </summary>
        public string Type()
        {
            return Slot369WheelSectorType.MEGA_SOCIAL_JACKPOT;
        }

        public async Task Handle(Slot369MaasMinigameResponse response, CancellationToken token)
        {
            // Without a spin model the footer resets to 0 before the count-up.
            long prevAmount = 0;

            if (_modelProvider.Current != null)
            {
                prevAmount = _modelProvider.Current.FreeSpinAccumulatedWin;
            }

            _winAmountController.SetAmount(prevAmount);

            // Anticipation is switched off before the win animation plays, so both are never
            // active at once.
            _anticipationController.Disable();

            // Only the first social jackpot entry is read. An empty list throws here, before any
            // win is set.
            var megaJackpotWinData = response.socialJackpot.socialJackpots[0];
            
            long prize = megaJackpotWinData.jackpotWin;
            // Written before the awaits so the result processor credits this prize after Handle
            // completes.
            response.winAmount = prize;
            
            // The win plays on the jackpot item before the popup is queued, so the popup appears
            // only after this animation.
            await _socialJackpotController.PlayCurrentWinAsync(prize, token);
            
            _jackpotPopupDataQueue.Put(
                new JackpotPopupDto(_megaJackpotId, 1, prize)
            );
                
            await _jackpotPopupController.ShowPopupAsync(token);
            
            // The footer counts up last, after the popup has been shown.
            await _winAmountCalculatorController.AddAmountAsync(prize, 1000, token);
        }
    }
}
