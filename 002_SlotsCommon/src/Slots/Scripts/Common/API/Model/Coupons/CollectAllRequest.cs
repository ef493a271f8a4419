/*
 * Request body naming the user and session for collecting all coupons.
 */
namespace Slots.Common.API.Model.Coupons
{
	public class CollectAllRequest
	{
		public string userId;
		public string sessionId;
	}
}
