/*
 * Stores the caller's game id array by reference, not as a copy.
 */
namespace Slots.Common.Events
{
	public class MachineDownloadShowIconEvent
	{
		readonly int[] _gameIds;

		public MachineDownloadShowIconEvent(int[] gameIds) { _gameIds = gameIds; }

		public int[] GameIds { get { return _gameIds; } }
	}
}
