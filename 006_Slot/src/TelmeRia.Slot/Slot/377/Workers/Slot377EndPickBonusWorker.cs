/*
 * Closes the pick bonus. It announces the extra win type, disables the social jackpot
 * anticipation, plays the end bonus flow, hides the pick bonus UI and sends BonusEnd. Based on the
 * free spin counts and whether a previous response exists, it then either returns the footer to
 * free-spin mode or credits the win to the session and switches the footer to busy spin.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.AsyncCommunication.Events;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot377.Events;
using TelmeRia.Slot.Slot.Slot377.Features.BonusGame;
using TelmeRia.Slot.Slot.Slot377.Model;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot377.Workers
{
    internal class Slot377EndPickBonusWorker : IWorker
    {
        private readonly Slot377BeginPickBonusGameUiController _bonusGameUiController;
        private readonly ISpinStopFooter _footer;
        private readonly IGameSession _gameSession;
        private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;
        private readonly Slot377EndBonusFlowController _endBonusFlowController;
        private readonly IEventPublisher _eventPublisher;
        private readonly ISocialJackpotItemAnticipationController _anticipationController;

        public Slot377EndPickBonusWorker(
            Slot377BeginPickBonusGameUiController bonusGameUiController,
            ISpinStopFooter footer,
            IGameSession gameSession,
            IResponseProvider<Slot377MaasSpinModel> responseProvider,
            Slot377EndBonusFlowController endBonusFlowController,
            IEventPublisher eventPublisher,
            ISocialJackpotItemAnticipationController anticipationController)
        {
            _bonusGameUiController = bonusGameUiController;
            _footer = footer;
            _gameSession = gameSession;
            _responseProvider = responseProvider;
            _endBonusFlowController = endBonusFlowController;
            _eventPublisher = eventPublisher;
            _anticipationController = anticipationController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The two messages are sent without awaiting. Only the flow and the hide are awaited,
            // so those two run strictly one after the other.
            _eventPublisher.SendMessageAsync(new ExtraWinMessagingEvent(_responseProvider.Current.WinType));
            _anticipationController.Disable();
            
            await _endBonusFlowController.PlayFlowAsync(token);
            
            await _bonusGameUiController.HidePickBonusAsync(token);
            
            _eventPublisher.SendMessageAsync(new Slot377Events.BonusEnd());

            // Free-spin mode resumes if free spins remain, or if a total exists and there is a
            // previous response. For example, Current 0 and Total 10 with a Previous response
            // keeps free spins, while Total 10 with no Previous goes to the else branch.
            if (_responseProvider.Current.CurrentFreeSpinCount > 0
                || (_responseProvider.Current.TotalFreeSpinCount > 0 && _responseProvider.Previous != null))
            {
                _footer.SetFreeSpinMode(true);
            }
            else
            {
                // Outside free spins the bonus win is credited to the session here, before the
                // footer changes state.
                _gameSession.AddToCoinsFromSlot(_responseProvider.Current.WinAmount);
                _footer.ToBusySpin();
            }
        }
    }
} 
