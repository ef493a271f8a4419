/*
 * Holds string keys for eight Slot339 boolean conditions. Each value equals its own name and a key
 * that Slot339ConditionRegistrar registers; the registrar's other keys have no constant here.
 */
namespace TelmeRia.Slot.Slot.Slot339.Conditions
{
    public class Slot339Conditions
    {
        //Bools Conditions
        public const string IsReSpinWithGiantLeft = "IsReSpinWithGiantLeft";
        public const string IsReSpinWithGiantRight = "IsReSpinWithGiantRight";
        public const string IsSuperReSpinsStart = "IsSuperReSpinsStart";
        public const string IsSuperReSpinsRecovery = "IsSuperReSpinsRecovery";
        public const string IsSuperReSpinsEnd = "IsSuperReSpinsEnd";
        public const string IsNextReSpinsSuper = "IsNextReSpinsSuper";
        public const string IsNeedToUpdateProgress = "IsNeedToUpdateProgress";
        public const string IsMaxProgressive = "IsMaxProgressive";
    }
}
