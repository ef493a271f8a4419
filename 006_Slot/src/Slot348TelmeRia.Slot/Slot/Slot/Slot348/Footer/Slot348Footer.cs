/*
 * Shows the win amount in the footer's win text, formatted with comma separators and rescaled to
 * fit. A free-spin flag set through SetFreeSpinMode gates these updates. While the flag is set,
 * SetWin changes the text only when the "IsReSpinsStartEnd" condition is satisfied; that condition
 * is fetched once from the condition provider at construction.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using TelmeRia.Slot.Factory;

namespace TelmeRia.Slot.Slot.Slot348.Footer
{
    public class Slot348Footer : FooterWithTotalWinWithoutLines
    {
        private readonly ICondition _respinsStartEnd;

        public override bool IsFreeSpinCounterEnabled => false;

        public Slot348Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker,
            IConditionProvider conditionProvider)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _respinsStartEnd = conditionProvider.GetCondition<ICondition>("IsReSpinsStartEnd");
        }

        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            // Example: in free spins with the condition unsatisfied, a call with 500 leaves the
            // shown text as it was.
            if (_respinsStartEnd.IsSatisfied() || !_isInFreeSpin)
            {
                if (SlotFooter?.WinText != null)
                {
                    SlotFooter.WinText.TextRenderer.Text = win.ToCommaSeparatedString();
                    SlotFooter.WinText.FixTextScale();
                }
            }
        }

        public override void SetFreeSpinMode(bool enable)
        {
            _isInFreeSpin = enable;
        }
    }
}
