/*
 * Fetches the room list and, per room, the level-based configurations. Both are GET calls through
 * MakeRequestWithWrapExceptionAsync with an empty URL-encoded request. The list address is built
 * once; the config address is rebuilt on each call because the room id is part of its path.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Rooms;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class RoomServiceApi : ApiBaseWithSessionCheck, IRoomServiceApi
	{
		private readonly RpcAddress _roomsAddress;
		/// <summary>
		/// Format template for the per-room route; roomId 7 gives "rooms/7/configs".
		/// </summary>
		private readonly string _roomsConfigUrl = "rooms/{0}/configs";

		public RoomServiceApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.Rooms))
		{
			_roomsAddress = CreateAddressGet("rooms");
		}

		public Task<List<Room>> GetRoomsAsync()
		{
			return RequestConveyor
				.MakeRequestWithWrapExceptionAsync<List<Room>>(_roomsAddress, () => new object(), contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task<List<LevelBasedRoomConfiguration>> OpenRoomAsync(int roomId)
		{
			var id = string.Format(_roomsConfigUrl, roomId);
			var rpcAddress = CreateAddressGet(id);
			return RequestConveyor
				.MakeRequestWithWrapExceptionAsync<List<LevelBasedRoomConfiguration>>(rpcAddress, () => new object(), contentType: ContentTypeProvider.UrlEncoded);
		}
	}
}
