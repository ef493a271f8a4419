/*
 * Defines the Slot310 state names as public string constants, each holding its own identifier as
 * its value, so code can name a state through a compile-time symbol instead of a typed literal.
 */
using System.CodeDom.Compiler;

namespace TelmeRia.Slot.Slot.Slot310.Stm
{
    /// <summary>
    /// Since the members are const, their string values are copied into any code that uses them
    /// when that code is compiled, so changing a value needs those callers rebuilt.
    /// </summary>
    public class Slot310StateMachineStates
    {
        public const string Walking = "Walking";
        public const string CoinsFromChest = "CoinsFromChest";
        public const string JackpotFromChest = "JackpotFromChest";
        public const string JackpotOnFs = "JackpotOnFs";
        public const string StartHereBeMonstersFs = "StartHereBeMonstersFs";
        public const string StartSkullCrossbonesFs = "StartSkullCrossbonesFs";
        public const string RecoveryHereBeMonstersFs = "RecoveryHereBeMonstersFs";
        public const string RecoverySkullCrossbonesFs = "RecoverySkullCrossbonesFs";
        public const string Garbage = "Garbage";
        public const string Nudge = "Nudge";
        public const string NothingWin = "NothingWin";
        public const string Coins = "Coins";
        public const string PickBonus = "PickBonus";
        public const string WheelBonus = "WheelBonus";
        public const string Dig = "Dig";
        public const string OutOfBoundsSavedOption = "OutOfBoundsSavedOption";
        public const string OutOfBoundsNotSavedOption = "OutOfBoundsNotSavedOption";
        /// <summary>
        /// All eighteen values are distinct.
        /// </summary>
        public const string Final = "Final";
    }
}
