/*
 * Async contract that lists rooms and opens one by id, which returns its level-based room
 * configurations.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Rooms;

namespace Slots.Common.API
{
    public interface IRoomServiceApi
    {
        Task<List<Room>> GetRoomsAsync();

        Task<List<LevelBasedRoomConfiguration>> OpenRoomAsync(int roomId);
    }
}
