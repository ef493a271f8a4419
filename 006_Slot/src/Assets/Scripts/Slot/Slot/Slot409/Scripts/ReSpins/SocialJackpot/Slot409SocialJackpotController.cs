/*
 * Pays out a social jackpot from the current spin model when one is present. It queues a jackpot
 * popup, plays the win on the jackpot item, shows all queued jackpot popups, then adds the win to
 * the footer total and stops the anticipation animation. With no social jackpot in the model it
 * does nothing.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot409.Model;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.SocialJackpot
{
    public class Slot409SocialJackpotController
    {
        /// <summary>
        /// The multiplier placed in every popup this controller queues.
        /// </summary>
        public const short DefaultMultiplier = 1;

        private readonly FooterWinAmountController _winAmountController;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotItemAnticipationController;
        private readonly IJackpotTypeToIntegrationMappingConfig _jackpotTypeToIntegrationMappingConfig;
        private readonly IResponseProvider<Slot409MaasSpinModel> _spinModel;
        private readonly IJackpotPopupProcessor _jackpotPopupProcessor;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly ISocialJackpotItemController _jackpotItemController;

        public Slot409SocialJackpotController(IJackpotTypeToIntegrationMappingConfig jackpotTypeToIntegrationMappingConfig,
            IResponseProvider<Slot409MaasSpinModel> spinModel,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            ISocialJackpotItemController jackpotItemController,
            IJackpotPopupProcessor jackpotPopupProcessor,
            ISocialJackpotItemAnticipationController socialJackpotItemAnticipationController,
            FooterWinAmountController winAmountController)
        {
            _jackpotTypeToIntegrationMappingConfig = jackpotTypeToIntegrationMappingConfig;
            _spinModel = spinModel;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotItemController = jackpotItemController;
            _jackpotPopupProcessor = jackpotPopupProcessor;
            _socialJackpotItemAnticipationController = socialJackpotItemAnticipationController;
            _winAmountController = winAmountController;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // When SocialJackpot is null, the method returns before touching the popup queue, the
            // footer or the anticipation animation.
            if (_spinModel.Current.SocialJackpot == null)
                return;

            long winAmount = _spinModel.Current.SocialJackpot.JackpotWin;

            // The popup id always comes from the mapping for NamedJackpot.HappyHour. For example,
            // a JackpotWin of 5000 queues a popup with that id, multiplier 1 and amount 5000.
            _jackpotPopupDataQueue.Put(new JackpotPopupDto(_jackpotTypeToIntegrationMappingConfig.TypeToIdMapping[NamedJackpot.HappyHour], DefaultMultiplier, winAmount));

            await _jackpotItemController.PlayCurrentWinAsync(winAmount, token);
            // The whole queue is processed, so popups queued elsewhere before this call are shown
            // here as well, after the item animation finishes.
            await _jackpotPopupProcessor.ProcessAllJackpotPopupsAsync(token);

            // The footer total grows only after every popup has been shown, and anticipation is
            // switched off last.
            _winAmountController.AddAmount(winAmount);
            _socialJackpotItemAnticipationController.Disable();
        }
    }
}
