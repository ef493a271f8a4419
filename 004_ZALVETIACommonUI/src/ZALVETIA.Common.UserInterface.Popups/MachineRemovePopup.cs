/*
 * A confirm popup: clicking OK closes it with true, clicking the close button closes it with
 * false.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.Popups
{
    /// <summary>
    /// Asks the player to confirm the removal of a downloaded machine; closes with true when the player removes it.
    /// </summary>
    [SceneResource("Popups/General/sceneMachineRemove.object")]
    public class MachineRemovePopup : PopupV3Layout<bool>
    {
        protected ControlNode _popup;
        protected ButtonNode _closeBtn;
        protected ButtonNode _okBtn;

        public MachineRemovePopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Attached after base.OnInitialize and relying on InitializeComponents to have set
            // both button fields first; each click passes one fixed result.
            _okBtn.Clicked += () => Close(true);
            _closeBtn.Clicked += () => Close(false);
        }

        protected override void InitializeComponents()
        {
            // Searches for CloseBtn and OkBtn start at the MachineRemove node, not the scene root.
            _popup = _sceneObject.FindById<ControlNode>("MachineRemove");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            base.InitializeComponents();
        }
    }
}
