/*
 * Passes all its services to the Slot317 footer component and changes only which footer gets
 * created. CreateFooter builds a Slot356Footer from the auto-spin setting, event aggregator,
 * facelift checker and condition provider. It hands that construction, together with the footer
 * scene, to PostConstructionFactory.Create.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Slot.Slot317.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot356.Footer
{
    internal class Slot356FooterComponent : Slot317FooterComponent<Slot356Footer>
    {
        public Slot356FooterComponent(
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider) : base(eventAggregator,
            controlFactory,
            faceliftFeatureChecker,
            gameSession,
            featuresChecker,
            skinableUnitKeeper,
            slotParams,
            responseProvider,
            conditionProvider)
        {
        }

        /// <summary>
        /// IsAutoSpinsEnabled is read at the moment the footer is built, so later changes do not
        /// reach this footer.
        /// </summary>
        protected override TelmeRia.Slot.Footer.SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            return PostConstructionFactory.Create(() =>
                new Slot356Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, _conditionProvider), footerScene);
        }
    }
}
