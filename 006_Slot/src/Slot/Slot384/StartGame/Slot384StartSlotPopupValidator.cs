/*
 * Decides whether the start slot popup may show: only when the response has no bonus, no scatter
 * and no remaining free spins, and neither free spin mode selection nor bonus game recovery is
 * pending.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;

namespace TelmeRia.Slot.Slot.Slot384.StartGame
{
    public class Slot384StartSlotPopupValidator : IStartSlotPopupValidator
    {
        private readonly ICondition _freeSpinSelection;
        private readonly ICondition _isBonusRestore;

        public Slot384StartSlotPopupValidator(IConditionProvider conditionProvider)
        {
            // The conditions are looked up once here and evaluated on each IsEnable call.
            _freeSpinSelection = conditionProvider.GetCondition<ICondition>("IsFreeSpinsSelection");
            _isBonusRestore = conditionProvider.GetCondition<ICondition>("IsBonusGameRecovery");
        }

        public bool IsEnable(SpinResponse current)
        {
            return !current.IsBonus && !current.IsScatter && current.FreeSpins.Count == 0 && !_freeSpinSelection.IsSatisfied() && !_isBonusRestore.IsSatisfied();
        }
    }
}
