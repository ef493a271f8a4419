using ZALVETIA.Common.UI.Model.Rooms.OverlayControllers;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels
{
    /// <summary>
    /// The big icon of a face-lift MCA group.
    /// </summary>
    public class FaceLiftGroupModel : BigIconModel
    {
        public FaceLiftGroupModel(SlotModel machine, IOverlayController overlayController)
            : base(machine, overlayController)
        {
        }
    }
}
