/*
 * Immutable event pairing a game id with a double progress value. It is marked Obsolete in favour
 * of MachineDownloadProgressEventV2, which carries a slot id with offset and size instead.
 */
namespace Slots.Common.Events
{
    [System.Obsolete("This class will be replaced by MachineDownloadProgressEventV2 after LobbyCustomization goes live!")]
    public class MachineDownloadProgressEvent
    {
        readonly int _gameId;
        readonly double _progress;

        public MachineDownloadProgressEvent(int gameId, double progress)
        {
            _gameId = gameId;
            _progress = progress;
        }

        public double Progress { get { return _progress; } }
        public int GameId { get { return _gameId; } }
    }
}
