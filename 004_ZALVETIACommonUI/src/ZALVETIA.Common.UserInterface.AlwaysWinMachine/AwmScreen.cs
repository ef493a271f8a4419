/*
 * A two-button popup that closes with true when OK is clicked and with false when the close button
 * is clicked.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.AlwaysWinMachine
{
    /// <summary>
    /// The always-win machine's screen; closes with true when the player plays the machine.
    /// </summary>
    [SceneResource("Lobby/AlwaysWinMachine/screen.object")]
    public class AwmScreen : PopupV3Layout<bool>
    {
        protected ControlNode _popup;
        protected ButtonNode _closeBtn;
        protected ButtonNode _okBtn;

        public AwmScreen(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // These handlers use the buttons found in InitializeComponents, so that lookup has to
            // have run first.
            _okBtn.Clicked += () => Close(true);
            _closeBtn.Clicked += () => Close(false);
        }

        protected override void InitializeComponents()
        {
            // Both buttons are searched only beneath the AlwaysWinMachine node, not the whole
            // scene object.
            _popup = _sceneObject.FindById<ControlNode>("AlwaysWinMachine");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            base.InitializeComponents();
        }
    }
}
