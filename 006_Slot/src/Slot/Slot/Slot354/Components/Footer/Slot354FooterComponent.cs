/*
 * Builds a Slot354Footer that carries the condition and response providers its auto-spin button
 * needs, and marks the footer type as SpinStopFooter in the shared slot params while doing so. On
 * a reels stop it also asks the base to skip the idle state when the current response still grants
 * re-spins.
 */
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Slot.Slot270;

namespace TelmeRia.Slot.Slot.Slot354.Footer
{
    internal class Slot354FooterComponent : Slot270FooterComponent<Slot354Footer>
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public Slot354FooterComponent(
            IAverageBetCorrector averageBetCorrector,
            IConditionProvider conditionProvider,
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            IResponseProvider<SpinResponse> responseProvider)
            : base(averageBetCorrector, conditionProvider, eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, 
                   skinableUnitKeeper, slotParams)
        {
            // Kept here only to be passed on to Slot354Footer in CreateFooter.
            _conditionProvider = conditionProvider;
            _responseProvider = responseProvider;
        }
        
        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Written to the shared MachineEnvironment params each time a footer is created,
            // before the footer object exists.
            MachineEnvironment.SlotParams.FooterType = FooterType.SpinStopFooter;
            
            // The factory takes a constructor delegate plus the scene, so the footer is
            // constructed inside PostConstructionFactory rather than here.
            return PostConstructionFactory.Create<Slot354Footer, ISlotFooter>(
                () => new Slot354Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, _conditionProvider, _responseProvider),
            footerScene);
        }

        // The reels' stop of a spin whose answer gives re-spins leaves the spin button disabled: the re-spins go on by themselves
        // from BeginRespins (FooterComponent holds it from there until Idle)
        public override void Handle(TelmeRia.Slot.Events.ReelsEvents.Stop message)
        {
            // The |= can only set SkipIdle, so a true value set earlier stays true when
            // ReSpinCount is 0. The flag is updated before base.Handle, so the base sees the new
            // value.
            SkipIdle |= _responseProvider.Current.ReSpinCount > 0;
            base.Handle(message);
        }
    }
}
