/*
 * Keeps one randomly drawn garbage variant id, which stays fixed until GenerateId draws again.
 */
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Garbage
{
    public class Slot310GarbageIdStorage
    {
        public int GarbageId { get; private set; }

        public void GenerateId()
        {
            GarbageId = RandomUtils.Next(0, 3);
        }
    }
}
