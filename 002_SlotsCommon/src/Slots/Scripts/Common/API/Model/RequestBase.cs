/*
 * Empty abstract base that API request models derive from.
 */
namespace Slots.Common.API.Model
{
	public abstract class RequestBase
	{
	}
}
