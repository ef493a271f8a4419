/*
 * Reads and patches the user's profile at the "profile" path on a UserProfileServiceCommunicator,
 * serializing the caller's request object as JSON. Each call builds a fresh address. The game
 * session passed to the constructor is not stored.
 */
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.UserProfile;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
	public class UserProfileApi : ApiBaseWithSessionCheck, IUserProfileApi
	{
		private static readonly string _userProfileAddress = "profile";

		public UserProfileApi(IGameSession gameSession, IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new UserProfileServiceCommunicator())
		{
		}

		public Task<GetUserProfileResponse> GetSelfUserProfileAsync(GetUserProfileRequest request)
		{
			// The GET uses data placement, while the update below uses body placement. The ??
			// fallback matters only if the static path were null.
			var address = new RpcAddress(ServerCommunicator, _userProfileAddress ?? string.Empty, RequestPlacement.Data, Core.Http.HttpMethod.Get);

			// The body factory returns the caller's request instance as it is, so its state when
			// the conveyor invokes the factory is what gets sent.
			return RequestConveyor.MakeRequestAsync<GetUserProfileResponse>(address,
				() =>
				{
					return request;
				}, JsonConvert.SerializeObject, ContentTypeProvider.Json);
		}

		public Task<UpdateUserProfileResponse> UpdateUserProfileAsync(UpdateUserProfileRequest request)
		{
			// A PATCH with body placement, serialized as JSON like the read.
			var address = new RpcAddress(ServerCommunicator, _userProfileAddress ?? string.Empty, RequestPlacement.Body, Core.Http.HttpMethod.Patch);

			return RequestConveyor.MakeRequestAsync<UpdateUserProfileResponse>(address,
				() =>
				{
					return request;
				}, JsonConvert.SerializeObject, ContentTypeProvider.Json);
		}
	}
}
