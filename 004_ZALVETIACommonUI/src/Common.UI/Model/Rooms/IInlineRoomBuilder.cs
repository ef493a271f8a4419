/*
 * Builds one inline lobby room into a LinearLayout page after Initialize supplies a room id and
 * two slot ids. Also reports the room's name, enabled flag and position.
 */
using ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels;
using Monosyne.Ext.Layouts;
using Slots.Common.API.Model.Rooms;

namespace ZALVETIA.Common.UI.Model.Rooms
{
    public interface IInlineRoomBuilder
    {
        RoomName RoomName { get; }
        bool IsEnabled { get; }
        int RoomPosition { get; }
        void Initialize(int roomId, int slot1Id, int slot2Id);
        LobbyItemModel BuildRoom(LinearLayout roomPage);
    }
}
