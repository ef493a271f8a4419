/*
 * Calls four referral endpoints through the session-checking conveyor. Each call sends an empty
 * object as URL-encoded data. Info and evidence are GET calls whose replies are deserialized into
 * typed responses. Collect and confirm are POSTs marked WithExpectNullData; their replies are read
 * as object and exposed only as a plain Task.
 */
using System.Threading.Tasks;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Referrals;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class ReferralsApi : ApiBaseWithSessionCheck, IReferralsApi
	{
		#region Fields

		private readonly ApiCommunication.Network.RpcAddress _infoAddress;
		private readonly ApiCommunication.Network.RpcAddress _evidenceAddress;
		private readonly ApiCommunication.Network.RpcAddress _collectAddress;
		private readonly ApiCommunication.Network.RpcAddress _confirmAddress;

		#endregion

		public ReferralsApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.Referrals))
		{
			_infoAddress = CreateAddressGet("info");
			_evidenceAddress = CreateAddressGet("evidence");
			// These two are built with WithExpectNullData and the two reads are not, matching the
			// object result type used for them below.
			_collectAddress = CreateAddressPost("collect").WithExpectNullData();
			_confirmAddress = CreateAddressPost("confirm").WithExpectNullData();
		}

		#region IReferralsApi

		public Task<InfoResponse> GetInfoAsync()
		{
			return RequestConveyor.MakeRequestAsync<InfoResponse>(_infoAddress, () => new object(), contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task<EvidenceResponse> GetEvidenceAsync()
		{
			return RequestConveyor.MakeRequestAsync<EvidenceResponse>(_evidenceAddress, () => new object(), contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task CollectAsync()
		{
			// Task<object> is returned as a plain Task, so callers only learn that the call
			// finished or threw.
			return RequestConveyor.MakeRequestAsync<object>(_collectAddress, () => new object(), contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task ConfirmAsync()
		{
			return RequestConveyor.MakeRequestAsync<object>(_confirmAddress, () => new object(), contentType: ContentTypeProvider.UrlEncoded);
		}

		#endregion
	}
}
