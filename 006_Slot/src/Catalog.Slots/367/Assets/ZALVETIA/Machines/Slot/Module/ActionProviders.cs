/*
 * Holds the string identifiers for the machine's stop and spin action providers, each equal to its
 * own member name.
 */
namespace TelmeRia.Slot.Slot.Slot367.Module
{
    internal class ActionProviders
    {
        public const string RegularStopActionProvider = nameof(RegularStopActionProvider);
        public const string StartRegularSpin = nameof(StartRegularSpin);
        public const string StartFreeSpin = nameof(StartFreeSpin);
    }
}
