/*
 * Shows a force-update popup whose result is a bool. OnInitialize sets fixed message and button
 * text, and a click on the upgrade button closes the popup with true.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

// ReSharper disable once CheckNamespace
namespace ZALVETIA.Common.UserInterface.Popups
{
    [SceneResource("Popups/General/sceneForceUpdate.object")]
    public class AppForceUpdatePopup : PopupV3Layout<bool>
    {
        protected ControlNode _forceUpdate;
        protected ButtonNode _upgradeBtn;
        protected BitmapTextNode _line0;
        protected ControlNode _popup_bounds;
        protected BitmapTextNode _btnName;

        public AppForceUpdatePopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _line0.TextRenderer.Text = "Update to enjoy Lantavex Slots to the fullest!";
            _btnName.TextRenderer.Text = "UPGRADE";

            // Clicking the upgrade button is what makes the popup's result true.
            _upgradeBtn.Clicked += () => Close(true);
        }

        public static class States
        {
            public const string Up = "up";
        }

        public void UpgradeBtn_Up()
        {
            _upgradeBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // Each lookup runs inside the ForceUpdate node, or the button node for the label, so
            // the container must be found first.
            _forceUpdate = _sceneObject.FindById<ControlNode>("ForceUpdate");
            _upgradeBtn = _forceUpdate.FindById<ButtonNode>("UpgradeBtn");
            _line0 = _forceUpdate.FindById<BitmapTextNode>("line0");
            _popup_bounds = _forceUpdate.FindById<ControlNode>("popup_bounds");
            _btnName = _upgradeBtn.FindById<BitmapTextNode>("BtnName");
            base.InitializeComponents();
        }
    }
}
