/*
 * Binds the notification bubble overlay scene to a UiControl and exposes, typed as a container,
 * the one child node it resolves by id during component initialization.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.UserCenter.UserCenterIcon.Overlays
{
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [NotUniquePerMoment(10)]
    [SceneResource(@"LobbyCustomization/UserCenterIcon/bubbleHolder.object")]
    public class UserCenterIconNotificationsOverlayUiControl : UiControl
    {
        /// <summary>
        /// Stays null until InitializeComponents resolves it, so BubbleHolder must not be read
        /// before that step has run.
        /// </summary>
        protected ControlNode _bubbleHolder = null!;

        public ContainerNode BubbleHolder => _bubbleHolder;

        public UserCenterIconNotificationsOverlayUiControl(AbstractNode rootNode) : base(rootNode) { }

        #region generated ui control methods
        protected override void InitializeComponents()
        {
            _bubbleHolder = _sceneObject.FindById<ControlNode>("bubbleHolder");

            base.InitializeComponents();
        }
        #endregion
    }
}
