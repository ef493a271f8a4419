/*
 * Base request that carries user and session IDs in snake_case fields.
 */
namespace Slots.Common.API.Model
{
	public class AuthenticatedRequestOld
	{
		public string user_id;
		public string session_id;
	}
}
