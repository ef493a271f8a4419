using System;
using ZALVETIA.Common.UI.UserInterface.Progress;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels
{
    /// <summary>
    /// A room shown inline on a lobby page: two big icons and the room's shared progress counter.
    /// </summary>
    public class InlineProgressRoomModel : LobbyItemModel
    {
        public InlineProgressRoomModel(BigIconModel slot1, BigIconModel slot2, Func<IProgressLobbyCounterControl> counterFactory)
        {
            Slot1 = slot1;
            Slot2 = slot2;
            CounterFactory = counterFactory;
        }

        public BigIconModel Slot1 { get; }
        public BigIconModel Slot2 { get; }

        /// <summary>
        /// Makes the counter, or null while its assets are not downloaded.
        /// </summary>
        public Func<IProgressLobbyCounterControl> CounterFactory { get; }
    }
}
