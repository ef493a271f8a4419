/*
 * Builds the inline room for a page index into its layout, and tells whether a room name is an
 * inline room.
 */
using ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels;
using Monosyne.Ext.Layouts;
using Slots.Common.API.Model.Rooms;

namespace ZALVETIA.Common.UI.Model.Rooms
{
    public interface IInlineRoomsManager
    {
        LobbyItemModel BuildRoom(int pageIndex, LinearLayout roomPage);
        bool IsInlineRoom(RoomName roomName);
    }
}
