/*
 * Provides a slot footer whose win box shows set texts in base play instead of amounts. The outer
 * footer class keeps the win-box texts. Its CreateFooter switches the shared slot params to the
 * total-win-without-lines footer type, then builds a Slot370FooterWithTotalWinWithoutLines through
 * the post-construction factory. In base play that inner footer writes the no-win text for a win
 * of 0 or -1, and the win-box text on reset. In free spins it hands SetWin to the base display. It
 * also uses a spin button view that checks the wheel-game condition.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot370.Footer
{
    public class Slot370FooterWithGameStateMachineWithText<TFooter> :
        DefaultFooterWithGameStateMachineWithText<TFooter>
        where TFooter : SpinStopFooter
    {
        private readonly IConditionProvider _conditionProvider;

        public Slot370FooterWithGameStateMachineWithText(
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            IConditionProvider conditionProvider,
            string winBoxText = "Good  Luck  !",
            string noWinBoxText = "")
            : base(eventAggregator, null, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams, winBoxText, noWinBoxText)
        {
            _conditionProvider = conditionProvider;
            // The texts also go to the base constructor; these fields are what CreateFooter reads
            // when it builds the inner footer.
            _winBoxText = winBoxText;
            _noWinBoxText = noWinBoxText;
        }

        public override void Initialize()
        {
            base.Initialize();
            // When _footer is the footer built in CreateFooter, -1 counts as no win, so in base
            // play the win box starts with the no-win text rather than an amount.
            _footer.SetWin(-1, 0);
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Written to the shared slot params before the footer is built, so code that reads
            // FooterType sees this layout.
            MachineEnvironment.SlotParams.FooterType = FooterType.WithTotalWinWithoutLines;

            return Factory.PostConstructionFactory.Create(() => new Slot370FooterWithTotalWinWithoutLines(
                IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, _conditionProvider, _winBoxText, _noWinBoxText), footerScene);
        }
    }

    public class Slot370FooterWithTotalWinWithoutLines : FooterWithFsModeConfiguration
    {
        private readonly string _winBoxText;
        private readonly string _noWinBoxText;
        private readonly IConditionProvider _conditionProvider;

        public Slot370FooterWithTotalWinWithoutLines(
            bool autoSpinEnabled,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IConditionProvider conditionProvider,
            string winBoxText,
            string noWinBoxText)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _conditionProvider = conditionProvider;
            _winBoxText = winBoxText;
            _noWinBoxText = noWinBoxText;
        }

        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            // Both -1 (sent at initialization) and 0 count as no win: SetWin(0) in base play shows
            // the no-win text and skips the base display, while SetWin(0) in free spins still
            // reaches base.SetWin.
            if (win == -1 || win == 0)
            {
                if (!IsFreeSpins)
                {
                    SlotFooter.WinText.TextRenderer.Text = _noWinBoxText;
                    return;
                }
            }

            base.SetWin(win, freeSpinsAmount);
        }

        /// <summary>
        /// Outside free spins the box shows the win-box text; in free spins nothing changes, and
        /// base.ResetWin is not called in either case.
        /// </summary>
        public override void ResetWin()
        {
            if (!IsFreeSpins)
            {
                SlotFooter.WinText.TextRenderer.Text = _winBoxText;
            }
        }

        protected override SpinButtonView CreateSpinButtonView(ButtonNode button)
        {
            return new Slot370AutoSpinButtonView(button, _eventAggregator, _conditionProvider);
        }
    }
}
