/*
 * Builds this slot's footer and filters bet changes for it. CreateFooter sets the slot's footer
 * type to an arrow with a close button, then builds a VellaTixFooter through the post-construction
 * factory and hands it the max-bet update condition. The constructor resolves two conditions by
 * name, and those conditions are reused on every later call. A BetChanged message is only passed
 * to the base handler while the super free spins condition is not satisfied.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot277.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.VellaTix.Footer
{
    public class VellaTixFooterWithGameStateMachine : FooterWithGameStateMachine
    {
        private readonly ICondition _maxBetUpdateCondition;
        private readonly ICondition _anySuperFreeSpinsCondition;

        public VellaTixFooterWithGameStateMachine(
            IConditionProvider conditionProvider,
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams
        )
            : base(
                eventAggregator,
                controlFactory,
                faceliftFeatureChecker,
                gameSession,
                featuresChecker,
                skinableUnitKeeper,
                slotParams
            )
        {
            // Both conditions are fetched once by name and kept for the whole life of this object,
            // so each later check reads their current state.
            _maxBetUpdateCondition = conditionProvider.GetCondition<ICondition>("UpdateMaxBetCondition");
            _anySuperFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsGame");
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // This is set on the shared slot params before the footer is built, so anything that
            // reads FooterType while the footer is being built already sees the arrow layout.
            MachineEnvironment.SlotParams.FooterType = FooterType.ArrowWithCloseButton;
            // The factory wraps the constructor call together with footerScene. The factory's
            // Create method is what ties the new footer to that scene.
            var footer = PostConstructionFactory.Create<VellaTixFooter, ISlotFooter>(() =>
                new VellaTixFooter(
                    IsAutoSpinsEnabled,
                    _maxBetUpdateCondition,
                    _eventAggregator,
                    _faceliftFeatureChecker
                ),
                footerScene);

            return footer;
        }

        public override void Handle(BetChanged message)
        {
            // During a super free spins game the bet change is dropped, so the base footer never
            // sees it.
            if (!_anySuperFreeSpinsCondition.IsSatisfied())
            {
                base.Handle(message);
            }
        }
    }
}
