/*
 * Pairs the photo and frame container nodes of one picture slot in the album-complete popup.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Snaps.AlbumCompletePopup
{
    public class SnapsAlbumCompletePopupPhoto
    {
        public ContainerNode PhotoHolder { get; }
        public ContainerNode FrameHolder { get; }

        public SnapsAlbumCompletePopupPhoto(ContainerNode photoHolder, ContainerNode frameHolder)
        {
            PhotoHolder = photoHolder;
            FrameHolder = frameHolder;
        }
    }
}
