/*
 * Builds slot 118's footer. The component's CreateFooter switches the machine's footer type to big
 * buttons, then creates a Slot118Footer through PostConstructionFactory on the given footer scene.
 * That footer replaces the common auto spin button view with Slot118AutoSpinButtonView, handing it
 * the footer's event aggregator. The component also holds the state machine and game zone manager
 * in protected fields for derived classes.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot118.Footer
{
    /// <summary>Slot 118's footer: the total win footer whose auto spin button waits while the mini slots play.</summary>
    internal class Slot118Footer : FooterWithTotalWinWithoutLines
    {
        public Slot118Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        /// <summary>
        /// The base footer calls this hook when it builds its auto spin button, so only that
        /// button's view differs from the common footer.
        /// </summary>
        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button) =>
            new Slot118AutoSpinButtonView(button, _eventAggregator);
    }

    /// <summary>Slot 118's footer component: builds its footer and knows which game zone (main slot or mini slot) plays.</summary>
    internal class Slot118FooterComponent : FooterWithTotalWinComponent
    {
        /// <summary>
        /// Injected but not read by the shown code; kept for derived classes.
        /// </summary>
        protected readonly IGameStateMachine<SpinResponse> _stateMachine;
        protected readonly Slot118GameZoneManager _gameZoneManager;

        public Slot118FooterComponent(IGameStateMachine<SpinResponse> stateMachine, Slot118GameZoneManager gameZoneManager,
            IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _stateMachine = stateMachine;
            _gameZoneManager = gameZoneManager;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // This writes the shared MachineEnvironment slot params before the footer is created,
            // so any code reading FooterType afterwards sees BigButtons rather than the value the
            // slot params set.
            MachineEnvironment.SlotParams.FooterType = FooterType.BigButtons;
            // IsAutoSpinsEnabled is read when the factory runs the lambda, and the footer receives
            // the component's event aggregator and facelift checker.
            return PostConstructionFactory.Create<Slot118Footer, ISlotFooter>(
                () => new Slot118Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker), footerScene);
        }
    }
}
