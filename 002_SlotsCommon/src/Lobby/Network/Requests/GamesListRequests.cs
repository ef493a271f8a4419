/*
 * Builds the game and room requests. Games info sends the application version, the room list sends
 * nothing, and opening a room sends its id.
 */
using Slots.Common.Lobby.Model;
using Slots.Common.Lobby.Model.Games;

namespace Slots.Common.Network.ApiRequests
{
	public partial class RequestFactory
	{ 
		public GamesInfoRequest GetGamesInfo()
		{
			return new GamesInfoRequest
			{
				clientVersion = _deviceInfo.ApplicationVersion,
			};
		}

        public GetRoomsRequest GetRooms()
        {
            return new GetRoomsRequest();
        }

        public OpenRoomRequest OpenRoom(int roomID)
        {
            return new OpenRoomRequest
            {
                roomId = roomID,
            };
        }

    }
}
