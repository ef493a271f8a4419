/*
 * Exposes the star store scene's two item rows and its background node. InitializeComponents finds
 * mainBack and starStore at the scene root and both row layout groups under starStore, and the
 * properties return them typed as a base layout group and a control node. Other code fills the
 * rows; this class only holds the lookups.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.StarStore
{
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("GenericAlbum/StarStore/scene.object")]
    public partial class GenericAlbumStarStoreUiControl :
        UiControl
    {
        /// <summary>
        /// Typed as AbstractLayoutGroupNode although the fields are linear layout groups, so
        /// callers see only the base type.
        /// </summary>
        public AbstractLayoutGroupNode TopHolder => this._itemsHolderTop;
        public AbstractLayoutGroupNode BottomHolder => this._itemsHolderBottom;

        public ControlNode BackgroundHolder => this._mainBack;

        public GenericAlbumStarStoreUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }
    }

    public partial class GenericAlbumStarStoreUiControl
    {
        protected ControlNode _mainBack;
        protected ControlNode _starStore;
        protected LinearLayoutGroupNode _itemsHolderBottom;
        protected LinearLayoutGroupNode _itemsHolderTop;
        /// <summary>
        /// starStore must be found before the two rows, which are searched under it;
        /// base.InitializeComponents runs once all four fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {

            this._mainBack = this._sceneObject.FindById<ControlNode>("mainBack");
            this._starStore = this._sceneObject.FindById<ControlNode>("starStore");
            this._itemsHolderBottom = this._starStore.FindById<LinearLayoutGroupNode>("itemsHolderBottom");
            this._itemsHolderTop = this._starStore.FindById<LinearLayoutGroupNode>("itemsHolderTop");


            base.InitializeComponents();
        }
    }
}
