/*
 * Pick request naming a game id and a position, both as strings.
 */
namespace Slots.Common.API.Model.SuperWin.DTO
{
    public class SuperWinMiniGamePickRequest
    {
        public string id;
        public string position;
    }
}
