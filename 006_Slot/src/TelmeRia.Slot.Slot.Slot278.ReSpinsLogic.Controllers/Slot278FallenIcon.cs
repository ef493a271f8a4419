/*
 * Immutable record of one icon that falls into the respin grid: its icon id and its source and
 * destination positions.
 */
namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers
{
    public class Slot278FallenIcon
    {
        public int PositionFrom { get; }
        public int PositionTo { get; }
        public int IconId { get; }

        public Slot278FallenIcon(int iconId, int from, int to)
        {
            IconId = iconId;
            PositionFrom = from;
            PositionTo = to;
        }
    }
}
