/*
 * Holds string keys for slot 393 action providers; each value is spelled exactly like its
 * constant's name.
 */
namespace TelmeRia.Slot.Slot.Slot393 {
    class ActionProviders {
        public const string RegularStopActionProvider = "RegularStopActionProvider";
        public const string StartRegularSpin = "StartRegularSpin";
        public const string StartFreeSpin = "StartFreeSpin";
    }
}
