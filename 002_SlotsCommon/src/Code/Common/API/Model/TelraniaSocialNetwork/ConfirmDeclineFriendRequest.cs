/*
 * Authenticated request that names a target user ID and a source value.
 */
namespace Slots.Common.API.Model.TelraniaSocialNetwork
{
	public class ConfirmDeclineFriendRequest : AuthenticatedRequest
	{
		public long targetUserId;
		public int source;
	}
}
