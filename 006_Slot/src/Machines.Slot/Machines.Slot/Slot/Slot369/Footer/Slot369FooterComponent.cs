/*
 * Footer component that creates the Slot369Footer for the game-state-machine footer base and hands
 * the condition provider through to it. Creating the footer also sets the machine-wide footer
 * type.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot369.Footer
{
    public class Slot369FooterComponent : FooterWithGameStateMachine<Slot369Footer>
    {
        private readonly IConditionProvider _conditionProvider;

        public Slot369FooterComponent(
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            IConditionProvider conditionProvider)
            : base(
                eventAggregator,
                controlFactory,
                faceliftFeatureChecker,
                gameSession,
                featuresChecker,
                skinableUnitKeeper,
                slotParams)
        {
            _conditionProvider = conditionProvider;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // This writes to the shared MachineEnvironment slot params, so it changes FooterType
            // for every reader, not only this footer. It is set before the footer is constructed.
            MachineEnvironment.SlotParams.FooterType = FooterType.WithTotalWinWithoutLines;

            // The footer is built through a lambda passed to PostConstructionFactory together with
            // the footer scene, so IsAutoSpinsEnabled is read when that lambda runs.
            return PostConstructionFactory.Create<Slot369Footer, ISlotFooter>(
                () => new Slot369Footer(
                    IsAutoSpinsEnabled,
                    _eventAggregator,
                    _faceliftFeatureChecker,
                    _conditionProvider),
                footerScene);
        }
    }
}
