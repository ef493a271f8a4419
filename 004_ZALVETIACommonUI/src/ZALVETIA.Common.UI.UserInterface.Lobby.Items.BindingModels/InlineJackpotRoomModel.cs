using System;
using ZALVETIA.Common.UI.UserInterface.Jackpot;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels
{
    /// <summary>
    /// A room shown inline on a lobby page: two big icons and the room's shared jackpot counter.
    /// </summary>
    public class InlineJackpotRoomModel : LobbyItemModel
    {
        public InlineJackpotRoomModel(BigIconModel slot1, BigIconModel slot2, Func<IJackpotLobbyCounterControl> counterFactory)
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
        public Func<IJackpotLobbyCounterControl> CounterFactory { get; }
    }
}
