/*
 * One collected icon: its icon id, its position kept as a string, and a double value.
 */
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin
{
    [UsedImplicitly]
    public class Slot336FreeSpinCollectionItem
    {
        public int IconId { get; set; }
        public string Position { get; set; }
        public double Value { get; set; }
    }
}
