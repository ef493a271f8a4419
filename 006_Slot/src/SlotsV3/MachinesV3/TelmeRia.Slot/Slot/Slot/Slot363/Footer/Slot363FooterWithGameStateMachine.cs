/*
 * Creates the Slot363 footer through reflection and forwards free spin count updates to it.
 * CreateFooter switches the machine's footer type to one without bet buttons, and then builds
 * TFooter through the post-construction factory using four arguments. Handle turns on free spin
 * mode, refreshes the balance and shows the counter one below the current free spin count.
 */
namespace TelmeRia.Slot.Slot.Slot363.Footer
{
    using System;
    using TelmeRia.Core.EventArgs.FreeSpins;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Slot.Factory;
    using TelmeRia.Slot.Footer;
    using Slots.Common;
    using Slots.Common.FeatureChecker;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Slots.Common.SlotUi.Footer;
    using Slots.Common.SpinSkin;
    using TelmeRia.Slot.SlotCommon;

    /// <summary>
    /// TFooter needs a public constructor taking (bool, IEventAggregator, IFaceliftFeatureChecker,
    /// IResponseProvider&lt;SpinResponse&gt;) in that order, as
    /// Slot363FooterWithFsModeConfiguration has; otherwise Activator.CreateInstance throws when the
    /// footer is created.
    /// </summary>
    public class Slot363FooterWithGameStateMachine<TFooter> : FooterWithGameStateMachine
    where TFooter : SpinStopFooter
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot363FooterWithGameStateMachine(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams, IResponseProvider<SpinResponse> responseProvider) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _responseProvider = responseProvider;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // The shared footer type is set before the footer is constructed.
            MachineEnvironment.SlotParams.FooterType = FooterType.WithoutBetButtons;
            return PostConstructionFactory.Create(() => (TFooter) Activator.CreateInstance(typeof(TFooter), IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, _responseProvider), footerScene);
        }

        public override void Handle(UpdateCount message)
        {
            // Each update asks for free spin mode; the Slot363 footer ignores this during its
            // rainbow mode.
            _footer.SetFreeSpinMode(enable: true);
            _footer.SetBalance(_gameSession.CurrentCoins);
            // Shows CurrentFreeSpins minus one: with 5 current and 10 total, the footer receives 4
            // and 10.
            _footer.SetFreeSpinsCounter(message.CurrentFreeSpins - 1, message.TotalFreeSpins, message.IncreasingFreeSpinMultiplier);
        }
    }
}
