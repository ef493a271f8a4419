/*
 * Calls the auto-collect service through the session-checking conveyor with two fixed addresses
 * built once in the constructor. Status is fetched with a GET and activation sent with a POST,
 * each with an empty object payload.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.AutoCollect;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
	public class AutoCollectApi : ApiBaseWithSessionCheck
	{
		private readonly RpcAddress _statusAddressGet;

		private readonly RpcAddress _activateAddressPost;

		public AutoCollectApi(IRequestConveyorWithSessionCheck requestConveyor)
			: base(requestConveyor, new BaseServerCommunicator(ServerType.AutoCollect))
		{
			_statusAddressGet = CreateAddressGet("status");
			_activateAddressPost = CreateAddressPost("activate");
		}

		public Task<AutoCollectStatusResponse> GetStatusAsync()
		{
			return base.RequestConveyor.MakeRequestAsync<AutoCollectStatusResponse>(_statusAddressGet, () => new object());
		}

		/// <summary>
		/// Typed as a plain Task, so the AutoCollectActivateResponse is deserialized but not handed
		/// to the caller.
		/// </summary>
		public Task ActivateAsync()
		{
			return base.RequestConveyor.MakeRequestAsync<AutoCollectActivateResponse>(_activateAddressPost, () => new object());
		}
	}
}
