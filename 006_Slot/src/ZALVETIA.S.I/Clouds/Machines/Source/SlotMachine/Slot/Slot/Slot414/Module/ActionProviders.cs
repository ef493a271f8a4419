/*
 * String keys naming the action providers for regular stops and for starting regular and free
 * spins.
 */
namespace TelmeRia.Slot.Slot.Slot414.Module
{
    class ActionProviders
    {
        public const string RegularStopActionProvider = "RegularStopActionProvider";
        public const string StartRegularSpin = "StartRegularSpin";
        public const string StartFreeSpin = "StartFreeSpin";
    }
}
