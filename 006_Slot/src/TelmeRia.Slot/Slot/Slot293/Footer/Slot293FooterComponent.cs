/*
 * Footer component that reuses the Slot253 footer component around a Slot293Footer. It also
 * implements ITotalWinController, the interface Slot293MultiJackpotPopupController takes for
 * setting the total win. UpdateCommonCounter is overridden with an empty body.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot293.Footer
{
    internal class Slot293FooterComponent : Slot253FooterComponent<Slot293Footer>, ITotalWinController
    {
        public Slot293FooterComponent(IResponseProvider<SpinResponse> response,
            IGameStateMachine<SpinResponse> stm,
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams)
            : base(response, stm, eventAggregator, controlFactory, faceliftFeatureChecker,
                gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        /// <summary>
        /// The empty override replaces whatever the base class does here; calling base would bring
        /// that behaviour back.
        /// </summary>
        protected override void UpdateCommonCounter()
        {
        }
    }
}
