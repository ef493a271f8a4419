/*
 * Decides, before each auto-spin, whether to run the normal spin or first ask the player to change
 * the bet. The bet-change popup is shown only outside the "FreeSpin" state, when the coin balance
 * lies between the feature minimum and total values and the hold-scatter feature has progress.
 * Accepting resets that progress and then spins. Declining during auto-spins stops them and
 * announces the end.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Events.AutoSpinEvents;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot317.Animations
{
    internal class Slot317AutoSpinAnimationComponent : AutoSpinAnimationComponent
    {
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlot317ChangeBetPopupController _changeBetPopupController;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;

        /// <summary>
        /// The first stage holder is kept in this class, and the last one is handed to the base
        /// constructor.
        /// </summary>
        public Slot317AutoSpinAnimationComponent(
            FooterComponent footerComponent,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IStageHolder stageHolder,
            IEventAggregator eventAggregator,
            ISlot317ChangeBetPopupController changeBetPopupController,
            Slot317HoldScatFeatureController holdScatFeatureController,
            IStageHolder stageHolder1)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder1)
        {
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
            _changeBetPopupController = changeBetPopupController;
            _holdScatFeatureController = holdScatFeatureController;
        }

        protected override async Task DoSpinAsync(CancellationToken token)
        {
            var balance = GameSession.CurrentCoins;
            // A missing active state gives a null Id, which still counts as not "FreeSpin". For
            // example, with a minimum of 100 and a total of 500, a balance of 300 shows the popup,
            // while 600 spins at once.
            if (_gameStateMachine.GetActiveState()?.Id != "FreeSpin"
                && balance >= GameFeatureManager.MinFeatureValue
                && balance < GameFeatureManager.TotalFeatureValue
                && _holdScatFeatureController.HasProgress)
            {
                var isAccept = await _changeBetPopupController.ShowBetChangePopupAsync(token);
                if (isAccept)
                {
                    _holdScatFeatureController.ResetProgress();
                    await base.DoSpinAsync(token);
                }
                else if (_autoSpinCounter > 0)
                {
                    _autoSpinCounter = 0;
                    _slotState.IsAutospins = false;
                    AutoSpinFinished();
                    // The end message is sent without awaiting it, so the method returns before
                    // delivery completes.
                    _eventAggregator.SendMessageAsync(new Events.AutoSpinEvents.End(0));
                }
            }
            else
            {
                await base.DoSpinAsync(token);
            }
        }
    }
}
