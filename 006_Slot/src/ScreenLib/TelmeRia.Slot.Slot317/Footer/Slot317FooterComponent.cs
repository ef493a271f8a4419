/*
 * Footer component that creates Slot317Footer through PostConstructionFactory and overrides
 * reel-stop handling for respins. The constructor keeps the spin response provider and the
 * condition provider, and the condition provider is passed on to each footer it creates.
 */
using TelmeRia.Slot.Events;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.FeatureChecker;
using Slots.Common.SpinSkin;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Core.Conditions;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;

namespace TelmeRia.Slot.Slot.Slot317.Footer
{
    internal class Slot317FooterComponent<TFooter> : Slot137FooterComponent<TFooter> where TFooter : SpinStopFooter
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        protected IConditionProvider _conditionProvider;

        public Slot317FooterComponent(IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _responseProvider = responseProvider;
            _conditionProvider = conditionProvider;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            return PostConstructionFactory.Create(() => 
                new Slot317Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, _conditionProvider), footerScene);
        }

        /// <summary>
        /// When either the current or the previous spin response reports respins, the footer is set
        /// to busy spin and the base stop handling is skipped. Example: a spin that ends respins
        /// has Current.ReSpinCount 0 but Previous.ReSpinCount 1, so the footer still stays busy for
        /// that stop. A null Previous makes the lifted comparison false, so only Current decides.
        /// </summary>
        public override void Handle(ReelsEvents.Stop message)
        {
            if (_responseProvider.Current.ReSpinCount > 0 || _responseProvider.Previous?.ReSpinCount > 0)
            {
                _footer.ToBusySpin();
                return;
            }
            base.Handle(message);
        }
    }
}
