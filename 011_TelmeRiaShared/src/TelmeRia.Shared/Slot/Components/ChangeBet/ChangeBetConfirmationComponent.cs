/*
 * Decides whether a bet change goes through at once or only after the player confirms it in a
 * popup. Handle skips the popup when a subclass turns it off, or when the change would not move
 * the bet: max bet when already at max with facelift off, increase-max at max, or decrease-max at
 * min. A skip also needs IsBetValid to pass. Otherwise it sends PopupIsOpened, awaits the popup,
 * and calls PerformBetChange only on confirmation. It sends PopupIsClosed in every case that
 * opened a popup. Initialize must run before Handle because it creates the popup controller.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ChangeBet.Popup;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Components.ChangeBet
{
    internal class ChangeBetConfirmationComponent : AutoSpinAnimationComponent, IListener<BetChangeRequest>
    {
        protected readonly IEventAggregator EventAggregator;
        private SlotPopupController _popupController;
        
        protected virtual bool IsNeedShowPopup => true;

        /// <summary>
        /// With facelift enabled, a max-bet request always reaches the popup, even when the total
        /// already equals the maximum.
        /// </summary>
        private bool IsCanSkipMaxBet(BetChangeType type)
        {
            return type == BetChangeType.MaxBet &&
                   GameFeatureManager.TotalFeatureValue == GameFeatureManager.MaxFeatureValue &&
                   !_faceliftFeatureChecker.FaceliftEnabled();
        }

        private bool IsCanSkipIncreaseMax(BetChangeType type)
        {
            return type == BetChangeType.IncreaseMax &&
                   GameFeatureManager.TotalFeatureValue == GameFeatureManager.MaxFeatureValue;
        }

        private bool IsCanSkipDecreaseMax(BetChangeType type)
        {
            return type == BetChangeType.DecreaseMax &&
                   GameFeatureManager.TotalFeatureValue == GameFeatureManager.MinFeatureValue;
        }

        /// <summary>
        /// Any one reason is enough to skip the popup; a subclass returning false from
        /// IsNeedShowPopup skips it for every change type.
        /// </summary>
        private bool IsCanSkipPopup(BetChangeType type)
        {
            return !IsNeedShowPopup ||
                   IsCanSkipMaxBet(type) ||
                   IsCanSkipIncreaseMax(type) ||
                   IsCanSkipDecreaseMax(type);
        }
        
        public ChangeBetConfirmationComponent(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IEventAggregator eventAggregator, IStageHolder stageHolder) : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            EventAggregator = eventAggregator;
        }

        public override void Initialize()
        {
            base.Initialize();
            _popupController = new SlotPopupController(MachineEnvironment.EventAggregator);
        }

        /// <summary>
        /// The method is async void, so the sender does not wait for the popup. The closed message
        /// follows whether the player confirms or not.
        /// </summary>
        public async void Handle(BetChangeRequest message)
        {
            // If the popup can be skipped but IsBetValid returns false, the code falls through and
            // shows the popup anyway.
            if (IsCanSkipPopup(message.BetChangeType) && IsBetValid())
            {
                 message.ChangeBetAction.Invoke();
                 return;
            }
            
            EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            if (await ShowPopupAsync())
            {
                // The bet id is read after the popup closes and passed to the virtual hook, which
                // ignores it here.
                PerformBetChange(message.ChangeBetAction, GameFeatureManager.BetId);
            }

            EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }

        protected virtual bool IsBetValid()
        {
            return true;
        }

        protected virtual void PerformBetChange(Action changeBetAction, int currentBetId)
        {
            changeBetAction.Invoke();
        }
    
        protected virtual async Task<bool> ShowPopupAsync()
        {
            var popup = await CreatePopup();
            var result = false;
            // Result becomes true only if OnConfirmed fires before ShowAsyncV3 completes; any
            // other way of closing leaves it false.
            popup.OnConfirmed += () => result = true;
            await _popupController.ShowAsyncV3(popup);
            return result;
        }

        protected virtual async Task<ChangeBetConfirmationPopup> CreatePopup()
        {
            return await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<ChangeBetConfirmationPopup>();
        }
    }
}
