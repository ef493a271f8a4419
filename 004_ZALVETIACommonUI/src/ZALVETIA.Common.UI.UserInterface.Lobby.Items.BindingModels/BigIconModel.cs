using ZALVETIA.Common.UI.Model.Rooms.OverlayControllers;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels
{
    /// <summary>
    /// A big (tall) lobby icon: one slot machine and the controller that puts overlays on its icon.
    /// </summary>
    public class BigIconModel : LobbyItemModel
    {
        public BigIconModel(SlotModel machine, IOverlayController overlayController)
        {
            Machine = machine;
            OverlayController = overlayController;
        }

        public SlotModel Machine { get; }
        public IOverlayController OverlayController { get; }
    }
}
