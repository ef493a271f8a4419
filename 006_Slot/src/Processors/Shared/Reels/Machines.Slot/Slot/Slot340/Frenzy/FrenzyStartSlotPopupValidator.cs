/*
 * Decides whether the start-slot popup may open for a spin response. It allows the popup only when
 * the spin has no bonus, no scatter and no free spins, and when neither the frenzy condition nor
 * the frenzy recovery condition holds.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy
{
    public class FrenzyStartSlotPopupValidator : IStartSlotPopupValidator
    {
        private readonly ICondition _inFrenzy;
        private readonly ICondition _inFrenzyRecovery;

        public FrenzyStartSlotPopupValidator(
            IConditionProvider conditionProvider)
        {
            _inFrenzy = conditionProvider.GetCondition<ICondition>("IsFrenzy");
            _inFrenzyRecovery = conditionProvider.GetCondition<ICondition>("IsFrenzyRecovery");
        }

        public bool IsEnable(SpinResponse current)
        {
            return current.IsBonus == false
                && current.IsScatter == false
                && current.FreeSpins.Count == 0
                && NotInFrenzyMode();
        }

        private bool NotInFrenzyMode()
        {
            // Either condition alone blocks the popup, because the two are joined with Or and the
            // result is then inverted.
            return _inFrenzy.Or(_inFrenzyRecovery).GetInverted().IsSatisfied();
        }
    }
}
