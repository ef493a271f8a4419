/*
 * Request holding a board id in a lowercase public field.
 */
namespace Slots.Common.API.Model.BoardGame
{
    public class BoardGameRequest
    {
        public int boardId;
    }
}
