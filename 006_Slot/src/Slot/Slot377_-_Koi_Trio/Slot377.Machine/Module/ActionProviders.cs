/*
 * String constants naming a regular stop action provider and the actions that start a regular spin
 * and a free spin.
 */
namespace TelmeRia.Slot.Slot.Slot377.Module
{
    internal class ActionProviders
    {
        public const string RegularStopActionProvider = "RegularStopActionProvider";

        public const string StartRegularSpin = "StartRegularSpin";
        public const string StartFreeSpin = "StartFreeSpin";
    }
}
