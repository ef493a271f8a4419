/*
 * Skips the total win animation during respins: Run checks the "IsReSpins" condition and returns
 * early when it holds, otherwise running the base behaviour.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot401.Components
{
    internal class Slot401TotalWinAnimationComponentNew : global::TelmeRia.Slot.SlotCommon.TotalWinAnimationComponentNew
    {
        private readonly ICondition _isRespin;

        public Slot401TotalWinAnimationComponentNew(
            IFooterWithTotalWin footer,
            IFooterFreeSpinsTotalWinController totalWinController,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IConditionProvider conditionProvider)
            : base(footer, totalWinController, faceliftFeatureChecker)
        {
            // Looked up once at construction, so Slot401ConditionRegistrar must already have
            // registered "IsReSpins".
            _isRespin = conditionProvider.GetCondition<ICondition>("IsReSpins");
        }

        public override void Run(Awaiter<bool> awaiter)
        {
            // On this path the awaiter is passed on to nothing and left untouched.
            if (_isRespin.IsSatisfied())
            {
                return;
            }

            base.Run(awaiter);
        }
    }
}
