/*
 * Message with a machine id and a bet value, both set once in the constructor as readonly fields.
 */
namespace TelmeRia.Shared.Slot.BaseGameSkuEvents
{
    public class BaseGameSkuForceSpinEvent
    {
        public readonly int MachineId;
        public readonly long BetValue;

        public BaseGameSkuForceSpinEvent(int machineId, long betValue)
        {
            MachineId = machineId;
            BetValue = betValue;
        }
    }
}
