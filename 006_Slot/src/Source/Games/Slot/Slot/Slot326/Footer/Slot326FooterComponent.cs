/*
 * Footer for Slot326 built on the state-machine footer. It creates a Slot326Footer and skips the
 * base reaction to reel deceleration while re-spins are on. When the state machine enters
 * make-request during re-spins, it puts the footer into its busy stop. It also adds each bonus win
 * to the current response's FreeSpinsAmount and shows the new total during free spins. Subscribe
 * and Unsubscribe add and remove the make-request handler, so they must be called in pairs to
 * avoid duplicate handlers.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using TelmeRia.Slot.Events;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;

namespace TelmeRia.Slot.Slot.Slot326.Footer
{
    internal class Slot326FooterComponent : FooterWithGameStateMachine<Slot326Footer>, IListener<SlotEvents.BonusEnded>
    {
        protected readonly IConditionProvider ConditionProvider;

        private readonly ICondition _isOnReSpins;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot326FooterComponent(IEventAggregator eventAggregator, 
                                      IUiControlFactory controlFactory, 
                                      IFaceliftFeatureChecker faceliftFeatureChecker,
                                      IGameSession gameSession, 
                                      IFeaturesChecker featuresChecker, 
                                      ISkinableUnitKeeper skinableUnitKeeper,
                                      IGraphicsSlotParams slotParams,
                                      IGameStateMachine<SpinResponse> stateMachine, IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider) 
                                      : base(eventAggregator, controlFactory, faceliftFeatureChecker, 
                                             gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            ConditionProvider = conditionProvider;

            _isOnReSpins = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsOnReSpins);
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Sets the shared footer type before the footer is built.
            MachineEnvironment.SlotParams.FooterType = FooterType.ModernWithoutFreespinsProgressBar;

            return PostConstructionFactory.Create<
                Slot326Footer, 
                ISlotFooter>(
                    () => new Slot326Footer(IsAutoSpinsEnabled, 
                                            _eventAggregator,
                                            _faceliftFeatureChecker, 
                                            ConditionProvider),
                    footerScene);
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // Hooked after base.Subscribe and unhooked before base.Unsubscribe, in mirrored order.
            _stateMachine.GetMakeRequest().Entered += CheckReSpins;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetMakeRequest().Entered -= CheckReSpins;

            base.Unsubscribe();
        }

        public override void Handle(ReelsEvents.Decelerate message)
        {
            // While re-spins are on, the base footer gets no deceleration event at all.
            if (_isOnReSpins.IsSatisfied())
            {
                return;
            }
            
            base.Handle(message);
        }

        public void Handle(SlotEvents.BonusEnded message)
        {
            // The current response is changed in place, so the added win stays on it for anything
            // that reads that response later.
            var scrollToValue = _responseProvider.Current;

            var betAmount = message.WinAmount;

            // The win is shown only when TotalFreeSpins is above zero, but it is added to
            // FreeSpinsAmount either way.
            if (scrollToValue.TotalFreeSpins > 0)
            {
                // The sum is taken before the addition below, so it already includes this win. For
                // example, FreeSpinsAmount 100 and a win of 40 show 140, and FreeSpinsAmount then
                // becomes 140.
                SetWin((long)(scrollToValue.FreeSpinsAmount + betAmount), (long)(scrollToValue.FreeSpinsAmount + betAmount));
            }

            scrollToValue.FreeSpinsAmount += betAmount;
        }

        private void CheckReSpins()
        {
            // Runs on each entry to make-request; outside re-spins the footer is left unchanged.
            if (!_isOnReSpins.IsSatisfied())
            {
                return;
            }
            
            _footer.ToBusyStop();
        }
    }
}
