/*
 * Has no members, so instances differ only by their type.
 */
namespace Slots.Common.API.Model.Palace.InternalMessages
{
	public class RunPalaceConditionedForceOpenMessage
	{
	}
}
