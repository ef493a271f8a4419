/*
 * Footer wrapper for Slot404 that creates and initializes a Slot404Footer through the default
 * footer-with-state-machine base. It stores the condition provider for the footer, keeps its own
 * copies of the win-box texts, and primes the footer with SetWin(-1) right after base
 * initialization.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot404.Footer
{
    public class Slot404FooterWithGameStateMachineWithText<TFooter> : DefaultFooterWithGameStateMachineWithText<TFooter>
        where TFooter : SpinStopFooter
    {
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// The second base argument is passed as null. The win-box defaults are "Good  Luck  !"
        /// (with double spaces) and an empty string.
        /// </summary>
        public Slot404FooterWithGameStateMachineWithText(IEventAggregator eventAggregator, IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams, IConditionProvider conditionProvider,
            string winBoxText = "Good  Luck  !", string noWinBoxText = "")
            : base(eventAggregator, null, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper,
                slotParams, winBoxText, noWinBoxText)
        {
            _conditionProvider = conditionProvider;
            _winBoxText = winBoxText;
            _noWinBoxText = noWinBoxText;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Passes -1 right after base initialization. Slot404Footer drops this value while fast
            // spin is enabled; otherwise it forwards it to the base SetWin.
            _footer.SetWin(-1);
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Changes the shared MachineEnvironment.SlotParams footer type to Footer370 before the
            // footer is built. Any other code reading FooterType sees this value from then on.
            MachineEnvironment.SlotParams.FooterType = SlotCommon.FooterType.Footer370;
            // The footer is built inside PostConstructionFactory.Create, which also receives
            // footerScene, and it uses the texts and provider stored by this instance.
            return PostConstructionFactory.Create(() => new Slot404Footer(IsAutoSpinsEnabled, _eventAggregator,
                _faceliftFeatureChecker, _conditionProvider, _winBoxText, _noWinBoxText), footerScene);
        }
    }
}
