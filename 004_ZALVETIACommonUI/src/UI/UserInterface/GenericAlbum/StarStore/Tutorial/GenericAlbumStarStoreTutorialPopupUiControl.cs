/*
 * Wraps the star store tutorial popup. InitializeComponents finds tutorialRoot, then the pages
 * placeholder and the close button under it, then a placeholder container inside the pages area,
 * and BackgroundPlaceholder hands that container to other code. The close button's look is set by
 * sending up or off to its state machine, and no click handling is done here.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.StarStore.Tutorial
{
    using Monosyne;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Slots.Common.Scene.Resources;
    using Monosyne.Scene.V3.Widgets;

    using ZALVETIA.Common.UI.UserInterface.Popups;

    [SceneResource("GenericAlbum/StarStoreTutorial/scene.object")]
    public partial class GenericAlbumStarStoreTutorialPopupUiControl : PopupV3Layout<Unit>
    {
        public GenericAlbumStarStoreTutorialPopupUiControl(ContainerNode node)
            : base(node)
        {
        }

        public ContainerNode BackgroundPlaceholder => this._placeholder;
    }

    public partial class GenericAlbumStarStoreTutorialPopupUiControl
    {
        public void CloseBtn_Up () => this._closeBtn.StateMachine.SendEvent("up", null);
        public void CloseBtn_Off() => this._closeBtn.StateMachine.SendEvent("off", null);
    }

    public partial class GenericAlbumStarStoreTutorialPopupUiControl
    {
        /// <summary>
        /// Mirrors the strings sent by CloseBtn_Up and CloseBtn_Off, which use literals rather than
        /// these constants.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Off = "off";
        }
    }

    public partial class GenericAlbumStarStoreTutorialPopupUiControl
    {
        protected ProjectionBoundsNode _tutorialRoot;
        protected BoundsLayoutElementNode _pagesPlaceholder;
        protected ButtonNode _closeBtn;
        protected ContainerNode _placeholder;
        /// <summary>
        /// The close button is looked up by the id CloseBtn with a capital C, unlike the other ids.
        /// placeholder comes last because it is searched under pagesPlaceholder.
        /// </summary>
        protected override void InitializeComponents()
        {

            this._tutorialRoot = this._sceneObject.FindById<ProjectionBoundsNode>("tutorialRoot");
            this._pagesPlaceholder = this._tutorialRoot.FindById<BoundsLayoutElementNode>("pagesPlaceholder");
            this._closeBtn = this._tutorialRoot.FindById<ButtonNode>("CloseBtn");
            this._placeholder = this._pagesPlaceholder.FindById<ContainerNode>("placeholder");


            base.InitializeComponents();
        }
    }
}
