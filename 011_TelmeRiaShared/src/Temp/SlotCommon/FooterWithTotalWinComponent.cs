/*
 * Footer component variants: the generic class forwards its dependencies unchanged to
 * FooterWithGameStateMachine for any SpinStopFooter type, and the non-generic class fixes that
 * type to FooterWithTotalWinWithoutLines with the same constructor.
 */
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;

using TelmeRia.Slot.Footer;
using Slots.Common.FeatureChecker;
using Slots.Common.Machines.Resources;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.SlotCommon
{
    internal class FooterWithTotalWinComponent<TFooter> : FooterWithGameStateMachine<TFooter> where TFooter : SpinStopFooter
    {
        /// <summary>
        /// Takes the same seven dependencies as the base and passes them on in the same order.
        /// </summary>
        public FooterWithTotalWinComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }
    }
    /// <summary>
    /// Non-generic form with the footer type fixed, so callers need no type argument; it adds no
    /// behavior of its own.
    /// </summary>
    internal class FooterWithTotalWinComponent : FooterWithTotalWinComponent<FooterWithTotalWinWithoutLines>
    {
        public FooterWithTotalWinComponent(
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams
        ) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker,
            skinableUnitKeeper, slotParams) { }
    }
}
