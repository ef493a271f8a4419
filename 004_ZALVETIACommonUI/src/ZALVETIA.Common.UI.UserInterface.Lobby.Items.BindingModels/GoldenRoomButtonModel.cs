using System;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels
{
    /// <summary>
    /// The lobby's golden room button.
    /// </summary>
    public class GoldenRoomButtonModel : LobbyItemModel
    {
        public Action<LobbyGoldenRoomButtonUiControl> OnClick { get; set; }
        public bool GoldenRoomEnabled { get; set; }
    }
}
