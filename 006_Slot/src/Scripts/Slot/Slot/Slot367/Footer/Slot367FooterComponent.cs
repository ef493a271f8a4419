/*
 * Footer component that builds Slot367Footer for the game state machine footer. It passes the
 * footer the response and condition providers received through its constructor.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot367.Footer
{
    internal class Slot367FooterComponent : FooterWithGameStateMachine<Slot367Footer>
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot367FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
            IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider) : base(eventAggregator, controlFactory, faceliftFeatureChecker,
            gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _responseProvider = responseProvider;
            _conditionProvider = conditionProvider;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Writes the footer type into the shared machine slot params on every call, before the
            // footer is built, so any code reading that setting sees SpinStop.
            MachineEnvironment.SlotParams.FooterType = FooterType.SpinStop;

            // The lambda hands construction to PostConstructionFactory along with the footer
            // scene, and the result is returned as the SpinStopFooter that the overridden method
            // must produce.
            return PostConstructionFactory.Create<Slot367Footer, ISlotFooter>(() =>
               new Slot367Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, _conditionProvider, _responseProvider), footerScene);
        }
    }
}
