/*
 * Shows the win amount in the slot footer and keeps the shown value through re-spins. The two
 * conditions are looked up once in the constructor and checked on every SetWin and ResetWin call.
 * While re-spins run, win updates and resets are skipped, but SetWin still writes when the
 * re-spins-start condition holds.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot326.Footer
{
    class Slot326Footer : FooterWithTotalWinWithoutLines
    {
        private readonly ICondition _isReSpinsCondition;
        private readonly ICondition _isReSpinsStartCondition;

        public Slot326Footer(bool autoSpinEnabled, IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IConditionProvider conditionProvider) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _isReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsReSpins");
            _isReSpinsStartCondition = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsReSpinsStart);
        }

        public override void SetTotalWin(long win)
        {
            // Without a footer scene there is nothing to write to, so the total is dropped.
            if (SlotFooter == null)
                return;

            SlotFooter.WinText.TextRenderer.Text = win.ToCommaSeparatedString();
            
            TelmeRia.Shared.Utils.FixTextScale(SlotFooter.WinText);
        }

        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            // Text is written when re-spins are off and win text exists, or whenever re-spins are
            // starting; e.g. mid re-spins with the start condition false, nothing is written and
            // the last win stays shown.
            if ((!_isReSpinsCondition.IsSatisfied() && SlotFooter?.WinText != null) ||
                _isReSpinsStartCondition.IsSatisfied())
            {
                // In free spins the freeSpinsAmount argument is shown instead of the spin win;
                // _isInFreeSpin comes from the base class.
                SlotFooter.WinText.TextRenderer.Text = _isInFreeSpin ? freeSpinsAmount.ToCommaSeparatedString() : win.ToCommaSeparatedString();
                
                TelmeRia.Shared.Utils.FixTextScale(SlotFooter.WinText);
            }
        }

        public override void ResetWin()
        {
            // Skipping the base reset keeps the win visible across re-spins.
            if(!_isReSpinsCondition.IsSatisfied())
                base.ResetWin();
        }
    }
}
