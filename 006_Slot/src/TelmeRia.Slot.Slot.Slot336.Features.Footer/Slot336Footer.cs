/*
 * Adapts the footer for this machine. It hides the free-spin counter and supplies the respin-aware
 * auto-spin button. It writes total wins as comma-separated text and keeps the win shown during
 * custom respins. The same condition provider is handed on to the auto-spin button view.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot336.Features.Footer
{
    internal class Slot336Footer : FooterWithTotalWinWithoutLines
    {
        private readonly IConditionProvider _conditionProvider;
        
        private readonly ICondition _isReSpinsCondition;

        public override bool IsFreeSpinCounterEnabled => false;

        public Slot336Footer(bool autoSpinEnabled, IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker, IConditionProvider conditionProvider) : base(
            autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _conditionProvider = conditionProvider;
            _isReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsCustomReSpins");
        }

        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            return new Slot336AutoSpinButtonView(button, _eventAggregator, _conditionProvider);
        }

        public override void SetFreeSpinMode(bool enable)
        {
            // Only records the flag; the base behaviour for switching free-spin mode is not run.
            _isInFreeSpin = enable;
        }

        public override void SetTotalWin(long win)
        {
            var winText = SlotFooter?.WinText;
            // Returns without effect when the footer or its win text is not there yet.
            if (winText == null)
            {
                return;
            }
            
            winText.TextRenderer.Text = win.ToCommaSeparatedString();
            winText.FixTextScale();
        }

        public override void ResetWin()
        {
            // During custom respins the displayed win is kept instead of being cleared.
            if (_isReSpinsCondition.IsSatisfied())
            {
                return;
            }
            
            base.ResetWin();
        }
    }
}
