/*
 * Reads and picks items on a blast board through the session-checking conveyor. The info GET and
 * pick POST addresses are built once in the constructor. Unlike the other board services, the
 * blast game id travels in the request body, not the path. Each body delegate captures the method
 * arguments and fills a fresh request object when the conveyor calls it.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.BlastBoard;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
	public class BlastBoardApi : ApiBaseWithSessionCheck, IBlastBoardApi
	{
		private readonly RpcAddress _infoAddress;

		private readonly RpcAddress _pickAddress;

		public BlastBoardApi(IRequestConveyorWithSessionCheck requestConveyor)
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.BlastBoard))
		{
			_infoAddress = CreateAddressGet("info");
			_pickAddress = CreateAddressPost("pick");
		}

		public Task<BlastBoardInfoResponse> GetInfoAsync(long blastGameId)
		{
			// The payload is built lazily inside the delegate, setting blastGameId on a new
			// BlastBoardInfoRequest.
			return base.RequestConveyor.MakeRequestAsync<BlastBoardInfoResponse>(_infoAddress, delegate
			{
				BlastBoardInfoRequest blastBoardInfoRequest = new BlastBoardInfoRequest();
				((System.Action<BlastBoardInfoRequest>)delegate(BlastBoardInfoRequest request)
				{
					((request).blastGameId) = blastGameId;
				})(blastBoardInfoRequest);
				return blastBoardInfoRequest;
			});
		}

		public Task<BlastBoardPickResponse> PickItemAsync(long blastGameId, int itemPosition)
		{
			return base.RequestConveyor.MakeRequestAsync<BlastBoardPickResponse>(_pickAddress, delegate
			{
				// The pick request carries both blastGameId and itemPosition in the POST body.
				BlastBoardPickRequest blastBoardPickRequest = new BlastBoardPickRequest();
				((System.Action<BlastBoardPickRequest>)delegate(BlastBoardPickRequest request)
				{
					((request).blastGameId) = blastGameId;
					((request).itemPosition) = itemPosition;
				})(blastBoardPickRequest);
				return blastBoardPickRequest;
			});
		}
	}
}
