using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup;
using ZALVETIA.Common.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ChestPopup
{
    /// <summary>
    /// The chest popup of a generic album: it closes with what the user chose to do next (<see cref="ChestCloseResult"/>).
    /// </summary>
    public abstract class GenericAlbumChestPopupBase : PopupV3<ChestCloseResult>
    {
        protected GenericAlbumChestPopupBase(ContainerNode node) : base(node)
        {
        }
    }
}
