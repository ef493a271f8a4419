/*
 * Empty response type with no fields; it only marks a bingo collect result.
 */
namespace Slots.Common.API.Model.BingoBoard
{
    public class BingoBoardCollectResponse
    {
    }
}
