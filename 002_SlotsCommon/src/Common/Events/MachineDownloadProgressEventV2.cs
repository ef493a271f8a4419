/*
 * Immutable event carrying a slot id and two integers, Offset and Size, all fixed at construction.
 */
namespace Slots.Common.Events
{
	public class MachineDownloadProgressEventV2
	{
        public int SlotId { get; }
        public int Offset { get; }
        public int Size { get; }

        public MachineDownloadProgressEventV2(int slotId, int offset, int size)
        {
            SlotId = slotId;
            Offset = offset;
            Size = size;
        }
	}
}
