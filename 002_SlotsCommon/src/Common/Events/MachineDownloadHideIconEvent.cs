/*
 * Holds the passed game id array without copying it.
 */
namespace Slots.Common.Events
{
	public class MachineDownloadHideIconEvent
	{
		readonly int[] _gameIds;

		public MachineDownloadHideIconEvent(int[] gameIds) { _gameIds = gameIds; }

		public int[] GameIds { get { return _gameIds; } }

	}
}
