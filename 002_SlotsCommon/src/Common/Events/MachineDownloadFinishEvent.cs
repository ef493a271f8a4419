/*
 * Keeps the caller's game id array by reference; the getter returns that same array.
 */
namespace Slots.Common.Events
{
    public class MachineDownloadFinishEvent
    {
        readonly int[] _gameIds;

        public MachineDownloadFinishEvent(int[] gameIds) { _gameIds = gameIds; }

        public int[] GameIds { get { return _gameIds; } }

    }
}
