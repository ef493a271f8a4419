using System.Threading;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.GenericAlbum.Models;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album
{
    /// <summary>
    /// The button of the album's mini game (bingo, path...) on the album main page, with its tooltip holder and the
    /// holders its dynamic assets go to.
    /// </summary>
    public abstract class AlbumMiniGameButtonUiControlBase : UiControl
    {
        protected AlbumMiniGameButtonUiControlBase(AbstractNode rootNode) : base(rootNode)
        {
        }

        public abstract ButtonNode Button { get; }

        public abstract ContainerNode TooltipHolder { get; }

        public abstract GenericAlbumMainPageButtonDynamicAssetsModel ButtonAssetsModel { get; }

        public abstract void SetPathButtonVisibility(bool visible);

        public abstract void SetPathButtonState(bool enabled, CancellationToken token);
    }
}
