/*
 * Has no fields; handlers rely only on its type.
 */
namespace Slots.Common.Events
{
	public class MachineDownloadResetEvent
	{
	}
}
