/*
 * Builds slot 276's footer by overriding the base footer component's factory method, so the base
 * keeps its own setup and only the footer object it creates changes.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot276.Footer
{
    /// <summary>Slot 276's footer: its win box keeps the free spins' win while the free spins or the characters' features play.</summary>
    public class Slot276FooterComponent : FooterComponent
    {
        /// <summary>
        /// Kept only to pass to Slot276Footer when it is created.
        /// </summary>
        private readonly IConditionProvider _conditionProvider;

        public Slot276FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
            IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams, IConditionProvider conditionProvider)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _conditionProvider = conditionProvider;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // IsAutoSpinsEnabled and the aggregator and checker fields come from the base class.
            // The new footer is built inside PostConstructionFactory.Create together with the
            // given footer scene.
            return PostConstructionFactory.Create(() => new Slot276Footer(IsAutoSpinsEnabled, _eventAggregator, _conditionProvider, _faceliftFeatureChecker), footerScene);
        }
    }
}
