/*
 * Extends MonopolyItem with a priority and a chip id.
 */
namespace Slots.Common.API.Model.Machine.Features.DanceBoardGame
{
    public class ChipItem : MonopolyItem
    {
        public int Priority { get; set; }
        
        public int ChipId { get; set; }
    }
}
