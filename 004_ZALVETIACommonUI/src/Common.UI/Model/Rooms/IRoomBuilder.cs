/*
 * Builds, loads and unloads one lobby room asynchronously. It is disposable and exposes the room's
 * ScrollAreaNode.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Rooms;

namespace ZALVETIA.Common.UI.Model.Rooms
{
    public interface IRoomBuilder : IDisposable
    {
        Task BuildRoom(int roomId, LobbyIconModelFactoryDecorator lobbyIconModelFactory);
        Task LoadRoomAsync(RoomName fromRoom, bool usingTransitions);
        void UnLoadRoom();

        ScrollAreaNode RoomScroll { get; }
    }
}
