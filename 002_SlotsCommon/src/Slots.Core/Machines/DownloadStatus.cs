/*
 * Four download states, with NotLoaded as the default value 0.
 */
namespace Slots.Common.Machines
{
	public enum DownloadStatus
	{
		NotLoaded,
		Done,
		Error,
		Update
	}
}
