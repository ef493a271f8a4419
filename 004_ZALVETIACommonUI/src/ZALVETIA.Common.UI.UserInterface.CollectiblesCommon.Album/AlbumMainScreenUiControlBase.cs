using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;
using ZALVETIA.Common.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album
{
    /// <summary>
    /// The album's main screen: it holds the top panel and the album pages, and plays its own music while open.
    /// </summary>
    public abstract class AlbumMainScreenUiControlBase : PopupV3<Unit>, IBackgroundSound
    {
        protected AlbumMainScreenUiControlBase(ContainerNode node) : base(node)
        {
        }

        public abstract ContainerNode TopPanelHolder { get; }

        public abstract ContainerNode PageHolder { get; }

        public abstract void PlayMusic();

        public abstract void StopMusic();
    }
}
