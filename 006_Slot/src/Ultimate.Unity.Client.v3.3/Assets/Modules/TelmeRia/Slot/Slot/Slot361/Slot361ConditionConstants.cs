/*
 * Names of slot conditions, each string equal to its own constant name via nameof, used as keys
 * when asking the condition provider for an ICondition, as the progression worker does.
 */
namespace TelmeRia.Slot.Slot.Slot361
{
    public class Slot361ConditionConstants
    {
        public     const string IsNoScatterOrExtraWin  = nameof(IsNoScatterOrExtraWin);
        public     const string UnlockScatters  = nameof(UnlockScatters);
        public     const string IsAnyCoinsScatters     = nameof(IsAnyCoinsScatters);
        public     const string IsAnyJackpotScatters    = nameof(IsAnyJackpotScatters);
        public     const string IsAnyScatters          = nameof(IsAnyScatters);
        public     const string IsFreeSpinsTrigger     = nameof(IsFreeSpinsTrigger);
    }
}
