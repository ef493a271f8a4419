/*
 * Response shape holding a single authToken field.
 */
namespace Slots.Common.API
{
	public class SessionTokenResponse
	{
		public string authToken;
	}	
}
