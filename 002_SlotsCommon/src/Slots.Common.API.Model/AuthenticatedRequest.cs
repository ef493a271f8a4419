/*
 * Two base request shapes with the same user and session fields, one in camelCase and one in
 * snake_case.
 */
namespace Slots.Common.API.Model
{
	public class AuthenticatedRequest
	{
		public string userId;
		public string sessionId;
	}
	
	public class AuthenticatedApiWithUnderlineRequest
	{
		public string user_id;
		public string session_id;
	}
}
