/*
 * Names shared with the state-machine behavior; BeforeBonusAnimationsState is the added state's
 * key.
 */
namespace TelmeRia.Slot.Slot.Slot283
{
    public class Slot283StateMachineStates
    {
        public const string BeforeBonusAnimationsState = "BeforeBonusAnimationsState";
        public const string StopToBonus = "StopToBonus";
    }
}
