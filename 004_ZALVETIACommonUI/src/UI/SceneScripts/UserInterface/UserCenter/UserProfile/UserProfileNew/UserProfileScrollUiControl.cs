/*
 * Wraps the profile popup scroll bar scene object and exposes its SpriteScrollBarNode.
 * InitializeComponents finds that node through ScrollBarInbox and then ScrollBarContainerInbox.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.UserProfileNew
{
    [SceneResource("UserProfile/ProfilePopup/scrollBar.object")]
    public class UserProfileScrollUiControl : UiControl
    {
        protected ControlNode _scrollBarInbox;
        protected ControlNode _scrollBarContainerInbox;
        protected SpriteScrollBarNode _scrollBarSpecial;

        public SpriteScrollBarNode ScrollBar => _scrollBarSpecial;

        public UserProfileScrollUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches inside the previous node, so the three must run in this order
            // before base initialization. ScrollBar stays null until they have run.
            _scrollBarInbox = _sceneObject.FindById<ControlNode>("ScrollBarInbox");
            _scrollBarContainerInbox = _scrollBarInbox.FindById<ControlNode>("ScrollBarContainerInbox");
            _scrollBarSpecial = _scrollBarContainerInbox.FindById<SpriteScrollBarNode>("ScrollBarSpecial");
            base.InitializeComponents();
        }
    }
}
