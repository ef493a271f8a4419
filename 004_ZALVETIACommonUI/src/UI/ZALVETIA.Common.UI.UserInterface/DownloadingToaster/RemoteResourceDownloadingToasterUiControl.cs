/*
 * Drives a downloading toaster. Component initialization walks a chain of nested nodes down to the
 * size text. SetResourcesSize writes a byte count there in shortened form, and SetVisibility shows
 * or hides the whole group.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using JetBrains.Annotations;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.DownloadingToaster
{
    [SceneResource("Lobby/DownloadingToaster/screen.object")]
    public class RemoteResourceDownloadingToasterUiControl : UiControl
    {
        #region Constructor

        public RemoteResourceDownloadingToasterUiControl([NotNull] AbstractNode rootNode) : base(rootNode)
        {
        }
        #endregion
        #region Nodes

        protected LinearLayoutGroupNode _downloading;
        protected SpriteLayoutElementNode _boardContent;
        protected BoundsLayoutElementNode _objectsContent;
        protected TextLayoutElementNode _txtSize;
        protected BitmapTextNode _txt;

        #endregion

        #region Initialize

        protected override void InitializeComponents()
        {
            // Each lookup below searches under the node found on the line before it, so these
            // lines must keep their order.
            _downloading = _sceneObject.FindById<LinearLayoutGroupNode>("downloading");
            _boardContent = _downloading.FindById<SpriteLayoutElementNode>("boardContent");
            _objectsContent = _downloading.FindById<BoundsLayoutElementNode>("objectsContent");
            _txtSize = _objectsContent.FindById<TextLayoutElementNode>("txtSize");
            _txt = _txtSize.FindById<BitmapTextNode>("txt");
            base.InitializeComponents();
        }
        #endregion

        public void SetResourcesSize(long size)
        {
            // Formatting is left to the ToShortenedBytesString extension; the number is passed
            // through unchanged.
            _txt.TextRenderer.Text = size.ToShortenedBytesString();
        }

        public void SetVisibility(bool isVisible)
        {
            // Hides the outer group, so the board and the text disappear together.
            _downloading.Hidden = !isVisible;
        }
    }
}
