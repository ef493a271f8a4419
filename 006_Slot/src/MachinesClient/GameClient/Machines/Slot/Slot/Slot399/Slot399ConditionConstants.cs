/*
 * Adds the `IsFastSpins` condition key to the keys inherited from slot 361.
 */
using TelmeRia.Slot.Slot.Slot361;

namespace TelmeRia.Slot.Slot.Slot399 {
    public class Slot399ConditionConstants : Slot361ConditionConstants {
        public const string IsFastSpins = "IsFastSpins";
    }
}
