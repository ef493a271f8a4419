/*
 * Reads the vault's info and opens the vault through two addresses built once in the constructor.
 * Both requests send an empty URL-encoded body.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Vault2;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class Vault2Api : ApiBaseWithSessionCheck, IVault2Api
	{
		private readonly RpcAddress _infoAddress;
		private readonly RpcAddress _openAddress;

		public Vault2Api(IRequestConveyorWithSessionCheck requestConveyor)
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.Vault2))
		{
			_infoAddress = CreateAddressGet("info");
			_openAddress = CreateAddressPost("open");
		}

		public Task<InfoResponse> GetInfoAsync()
		{
			// Info is fetched with GET, while OpenAsync posts. Neither body has any fields.
			return RequestConveyor.MakeRequestAsync<InfoResponse>(_infoAddress, () => { return new { }; },
					contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task<OpenResponse> OpenAsync()
		{
			return RequestConveyor.MakeRequestAsync<OpenResponse>(_openAddress, () => { return new { }; },
					contentType: ContentTypeProvider.UrlEncoded);
		}
	}
}
