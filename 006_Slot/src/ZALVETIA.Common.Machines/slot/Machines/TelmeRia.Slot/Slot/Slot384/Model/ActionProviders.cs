/*
 * Holds string keys whose values equal their own member names, taken via nameof.
 */
namespace TelmeRia.Slot.Slot.Slot384.Module
{
    internal class ActionProviders
    {
        public const string RegularStopActionProvider = nameof(RegularStopActionProvider);
        public const string StartRegularSpin = nameof(StartRegularSpin);
    }
}
