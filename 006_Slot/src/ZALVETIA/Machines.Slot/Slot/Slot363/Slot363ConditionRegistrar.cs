/*
 * Adds two Slot363 conditions on top of the Slot286 ones, keyed by the names in
 * Slot363ConditionConstants.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot286;

namespace TelmeRia.Slot.Slot.Slot363
{
    public class Slot363ConditionConstants
    {
        public const string FreeSpins3x3 = "FreeSpins3x3";
        public const string IsOneOf3x3Types = "IsOneOf3x3Types";
    }

    public class Slot363ConditionRegistrar : Slot286ConditionRegistrar
    {
        private const int FreeSpin3X3 = 8;

        public Slot363ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider,
            ISlotSwitcher slotSwitcher) : base(responseProvider, slotSwitcher)
        {

        }

        public override void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Base registrations run first, so these two are added after the Slot286 set.
            base.RegisterConditions(conditionProvider);
            conditionProvider.RegisterCondition(Slot363ConditionConstants.FreeSpins3x3, CreateCondition(FreeSpin3X3));
            // Re-evaluated on each check, comparing the switcher's current mode with the same
            // constant 8 used for FreeSpins3x3.
            conditionProvider.RegisterCondition(Slot363ConditionConstants.IsOneOf3x3Types,
                new FuncCondition(() => SlotSwitcher.CurrentMode == FreeSpin3X3));
        }
    }
}
