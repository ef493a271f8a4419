/*
 * Coupon-server error body. CouponServerCommunicator accepts it only when the code is present and
 * nonzero.
 */
namespace Slots.Common.API.Model
{
	public class CouponServerErrorResponseDto
	{
		public long? code;
		public string message;
	}
}
