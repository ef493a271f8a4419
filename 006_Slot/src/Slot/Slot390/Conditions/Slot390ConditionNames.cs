using TelmeRia.Shared.Slot.FastSpin.Conditions;

namespace TelmeRia.Slot.Slot.Slot390
{
    /// <summary>The names under which Slot390ConditionRegistrar (and the fast spin) register the conditions.</summary>
    public static class ConditionNames
    {
        public const string OnStartCondition = "OnStartCondition";
        public const string IsFreeSpinsStart = "IsFreeSpinsStart";
        public const string IsFreeSpinsEnd = "IsFreeSpinsEnd";
        public const string IsReSpinsStart = "IsReSpinsStart";
        public const string IsFastSpinEnabled = FastSpinConditionConstants.IsFastSpinEnabled;
    }

    /// <summary>The names of Slot390's conditions on the spin responses.</summary>
    public static class ResponseConditionNames
    {
        public const string IsReSpins = "IsReSpins";
        public const string IsReSpinsRecovery = "IsReSpinsRecovery";
    }
}
