/*
 * Returns field-less ApiRequest instances for in-app messages and the daily bonus cheat.
 */
using Slots.Common.Authentication.SocialNetwork;

namespace Slots.Common.Network.ApiRequests
{
	public partial class RequestFactory
	{ 
		public ApiRequest GetInAppMessages()
		{
			return new ApiRequest();
		}

		public ApiRequest DailyBonusCheat()
		{
			return new ApiRequest();
		}

	}
}
