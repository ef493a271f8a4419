/*
 * A MonopolyItem extended with a chip id and a priority.
 */
namespace Slots.Common.API.Model.Machine
{
    public class ChipItem : MonopolyItem
    {
        public int Priority { get; set; }
        public int ChipId { get; set; }
    }
}
