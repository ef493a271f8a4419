/*
 * Immutable event carrying one machine id, fixed at construction.
 */
namespace Slots.Common.Events
{
	public class SuperWinSlotIndicatorLoadedEvent
	{
		public int MachineId { get; }

		public SuperWinSlotIndicatorLoadedEvent(int machineId)
		{
			MachineId = machineId;
		}
	}
}
