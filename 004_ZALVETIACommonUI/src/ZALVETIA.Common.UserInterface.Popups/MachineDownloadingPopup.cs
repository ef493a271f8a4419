/*
 * A popup whose OK button closes it with true and whose close button closes it with false.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.Popups
{
    /// <summary>
    /// Shows that a machine is downloading; closes with true when the player waits for it, false when the player cancels.
    /// </summary>
    [SceneResource("Popups/General/sceneMachineDownloading.object")]
    public class MachineDownloadingPopup : PopupV3Layout<bool>
    {
        protected ControlNode _popup;
        protected ButtonNode _closeBtn;
        protected ButtonNode _okBtn;

        public MachineDownloadingPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Both lambdas use buttons resolved in InitializeComponents, so that method must
            // already have run; each click passes one fixed result.
            _okBtn.Clicked += () => Close(true);
            _closeBtn.Clicked += () => Close(false);
        }

        protected override void InitializeComponents()
        {
            // Buttons are searched beneath the MachineDownloading node, so ids elsewhere in the
            // scene are not matched.
            _popup = _sceneObject.FindById<ControlNode>("MachineDownloading");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            base.InitializeComponents();
        }
    }
}
