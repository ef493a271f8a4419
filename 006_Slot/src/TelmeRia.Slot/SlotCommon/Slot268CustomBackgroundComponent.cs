using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot268.Conditions;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// 268's background ("bg"): its regular, free spins and re-spins states ("bg_0", "bg_1", "bg_2"); the re-spins'
    /// background stays from the re-spins' start to their end.
    /// </summary>
    public class Slot268CustomBackgroundComponent : CustomBackgroundComponent
    {
        private readonly ICondition _isReSpins;

        public Slot268CustomBackgroundComponent(IConditionProvider conditionProvider, string backgroundId,
            string regularBackground, string freeSpinBackground, string respinBackground)
            : base(backgroundId, regularBackground, freeSpinBackground, respinBackground)
        {
            _isReSpins = conditionProvider.GetCondition<ICondition>(Slot268ConditionConstants.IsReSpinsStartOrEndOrReSpins);
        }

        protected override void ChangeBackground(SpinResponse current, SpinResponse previous)
        {
            if (_isReSpins.IsSatisfied())
            {
                ShowRespinBackground();
                return;
            }

            base.ChangeBackground(current, previous);
        }
    }
}
