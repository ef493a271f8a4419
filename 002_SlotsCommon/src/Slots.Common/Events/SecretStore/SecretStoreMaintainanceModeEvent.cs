/*
 * Empty class marked with IEvent; it carries no data of its own.
 */
using Slots.Common.Controllers;

namespace Slots.Common.Events.SecretStore
{
	public class SecretStoreMaintainanceModeEvent : IEvent
	{

	}
}
