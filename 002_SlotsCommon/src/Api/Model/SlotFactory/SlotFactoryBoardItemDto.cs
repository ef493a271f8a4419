/*
 * Immutable board item holding a family name, an evolution value and a position, each set once by
 * the constructor.
 */
namespace Slots.Common.API.Model.SlotFactory
{
    public class SlotFactoryBoardItemDto
    {
        public string Family { get; }
        public int Evolution { get; } 
        public int Position { get; }
        
        public SlotFactoryBoardItemDto(string family, int evolution, int position)
        {
            Family = family;
            Evolution = evolution;
            Position = position;
        }
    }
}
