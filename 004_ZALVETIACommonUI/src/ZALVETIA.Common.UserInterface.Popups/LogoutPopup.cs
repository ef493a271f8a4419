/*
 * Confirm popup: OK closes it with true, the close button with false.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.Popups
{
    /// <summary>
    /// Asks the player to confirm the logout; closes with true when the player logs out.
    /// </summary>
    [SceneResource("Popups/General/sceneLogout.object")]
    public class LogoutPopup : PopupV3Layout<bool>
    {
        protected ControlNode _popup;
        protected ButtonNode _closeBtn;
        protected ButtonNode _okBtn;

        public LogoutPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Relies on InitializeComponents having set both button fields; each lambda closes
            // with its own fixed result.
            _okBtn.Clicked += () => Close(true);
            _closeBtn.Clicked += () => Close(false);
        }

        protected override void InitializeComponents()
        {
            // The Logout node is found first and scopes the search for both buttons.
            _popup = _sceneObject.FindById<ControlNode>("Logout");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            // Fields are assigned before the base initialization step is called.
            base.InitializeComponents();
        }
    }
}
