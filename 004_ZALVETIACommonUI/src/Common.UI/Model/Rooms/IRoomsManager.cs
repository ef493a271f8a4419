/*
 * Declares the lobby rooms manager and RoomBuilder, a value record pairing a room's id, type and
 * name with its IRoomBuilder. Init takes the games list, banner nodes, and icon and image helpers.
 * BuildRooms builds rooms with an icon model factory, and UpdateRoomsInfo and OpenRoom act on a
 * view context and report a bool result. Further members look up room names and builders by id or
 * name.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Rooms;
using ZALVETIA.Common.UI.UserInterface.Jackpot;
using ZALVETIA.Common.UI.UserInterface.Lobby;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.API.Model.Rooms;
using Slots.Common.Images;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.Model.Rooms
{
    /// <summary>
    /// A struct, so copies are independent: changing a field on a copy leaves the stored value
    /// unchanged, though Builder still refers to the same builder object.
    /// </summary>
    public struct RoomBuilder
    {
        public int Id;
        public RoomType Type;
        public IRoomBuilder Builder;
        public RoomName Name;
    }

    public interface IRoomsManager : IDisposable
    {
        /// <summary>
        /// loadImageHelper is passed as a Func, so the manager gets a LoadImageHelper by invoking
        /// it rather than receiving one instance up front.
        /// </summary>
        void Init(IEnumerable<GameSubType> gamesInfo,
            LobbyBigIconsEnableDto lobbyBigIconsEnableDto,
            bool goldenRoomSupported,
            ILobbyRooms lobbyRooms,
            IJackpotStickerIconsController jackpotIconsStickerController,
            IList<AbstractNode>  specialBanners,
            IUiControlFactory uiControlFactory,
            IIconImageProvider iconImageProvider,
            Func<LoadImageHelper> loadImageHelper,
            DynamicIconManager dynamicIconManager);
        Task<bool> UpdateRoomsInfo(IViewContext screen);
        Task<bool> OpenRoom(RoomName roomName, IViewContext screen);
        RoomName GetRoomNameByRoomId(int roomId);
        List<RoomName> GetRoomNames();
        Task BuildRooms(LobbyIconModelFactoryDecorator lobbyIconModelFactory);
        IRoomBuilder GetRoomBuilder(RoomName roomName);
        string GetLobbySoundUrl();
        bool IsLobbyInlineRoom(RoomName roomName);
    }
}
