/*
 * Request base that adds user and session id fields for authenticated calls.
 */
namespace Slots.Common.API.Model
{
	public abstract class AuthenticatedRequestBase : RequestBase
	{
		public string user_id;
		public string session_id;
	}
}
