/*
 * Request body with device id and client type id strings.
 */
namespace Slots.Common.API.Model.Bonus
{
	public class ValidateSnConnectRewardRequest
	{
		public string deviceId;
		public string clientTypeId;
	}
}
