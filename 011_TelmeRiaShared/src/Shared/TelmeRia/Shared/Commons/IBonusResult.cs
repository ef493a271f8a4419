/*
 * Read-only bonus result values: total win as a long, sub-game id, initial lines and free-spin
 * count.
 */
namespace TelmeRia
{
    public interface IBonusResult
    {
        long ShareTotalWin { get; }
        int SubGameId { get; }
        int InitialLines { get; }
        int FreeSpinsCount { get; }
    }
}
