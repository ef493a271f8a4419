/*
 * Pick request: the item position and the board id, both ints.
 */
namespace Slots.Common.API.Model.BoardMemoryGame
{
    public class PickMemoryBoardItemRequest
    {
        public int position;
        public int boardId;
    }
}
