/*
 * Locates nine holder nodes in a page container scene and exposes them, so other controls can be
 * placed into the background, walkthrough, character, prize, top panel, progress bar and chat
 * areas. It does no state-machine or event work of its own.
 */
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{    
    [SceneResource("PetCommon/MainPage/pageContainer.object")]
    [NotUniquePerMoment]
    public class PetPageContainerUiControl : UiControl
    {
        protected ControlNode _backgroundHolder;
        protected ControlNode _backgroundWalkthroughFadeHolder;
        protected ControlNode _backgroundWalkthroughHolder;
        protected ControlNode _prizeNookHolder;
        /// <summary>
        /// The field and scene id are spelled petlHolder, and the node is exposed as
        /// CharacterHolder.
        /// </summary>
        protected ControlNode _petlHolder;
        protected ControlNode _overlayHolder;
        protected ControlNode _topPanelHolder;
        protected ControlNode _progressBarHolder;
        protected ControlNode _bubbleChatHolder;

        public ContainerNode TopPanelHolder => _topPanelHolder;
        public ContainerNode ProgressPanelHolder => _progressBarHolder;
        public ContainerNode CharacterHolder => _petlHolder;
        public ContainerNode BubbleChatHolder => _bubbleChatHolder;
        /// <summary>
        /// This is the only holder returned as ControlNode; the others are narrowed to
        /// ContainerNode.
        /// </summary>
        public ControlNode BackgroundHolder => _backgroundHolder;
        public ContainerNode WalkthroughOverlayHolder => _overlayHolder;
        public ContainerNode WalkthroughBackgroundHolder => _backgroundWalkthroughHolder;
        public ContainerNode WalkthroughBackgroundFadeHolder => _backgroundWalkthroughFadeHolder;
        public ContainerNode PrizeNookHolder => _prizeNookHolder;

        public PetPageContainerUiControl(AbstractNode rootNode)
            : base(rootNode)
        {

        }
        
        #region InitializeComponents

        /// <summary>
        /// Every lookup searches the scene root and none depends on another field, so their order
        /// does not matter; the base implementation runs last, after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundHolder = _sceneObject.FindById<ControlNode>("backgroundHolder");
            _backgroundWalkthroughFadeHolder = _sceneObject.FindById<ControlNode>("backgroundWalkthroughFadeHolder");
            _backgroundWalkthroughHolder = _sceneObject.FindById<ControlNode>("backgroundWalkthroughHolder");
            _prizeNookHolder = _sceneObject.FindById<ControlNode>("prizeNookHolder");
            _petlHolder = _sceneObject.FindById<ControlNode>("petlHolder");
            _overlayHolder = _sceneObject.FindById<ControlNode>("overlayHolder");
            _topPanelHolder = _sceneObject.FindById<ControlNode>("topPanelHolder");
            _progressBarHolder = _sceneObject.FindById<ControlNode>("progressBarHolder");
            _bubbleChatHolder = _sceneObject.FindById<ControlNode>("bubbleChatHolder");
            base.InitializeComponents();
        }
        #endregion
    }
}
