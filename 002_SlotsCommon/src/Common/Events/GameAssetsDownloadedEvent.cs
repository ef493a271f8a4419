/*
 * Immutable event reporting whether the asset download for one game id succeeded.
 */
namespace Slots.Common.Events
{
    public class GameAssetsDownloadedEvent
    {
        public GameAssetsDownloadedEvent(int gameId, bool isSuccessful)
        {
            GameId = gameId;
            IsSuccessful = isSuccessful;
        }
        
        public int GameId { get; }
        public bool IsSuccessful { get; }
    }
}
