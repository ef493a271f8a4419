/*
 * Popup that closes with true from its OK button and false from its close button.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.Popups
{
    /// <summary>
    /// Tells the player the golden room is unlocked; closes with true when the player goes to it.
    /// </summary>
    [SceneResource("Popups/General/sceneGoldenRoomUnlocked.object")]
    public class GoldenRoomUnlockedPopup : PopupV3Layout<bool>
    {
        protected ControlNode _popup;
        protected ButtonNode _closeBtn;
        protected ButtonNode _okBtn;

        public GoldenRoomUnlockedPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each click hands its fixed result to Close; the button fields come from
            // InitializeComponents, which must have run before this point.
            _okBtn.Clicked += () => Close(true);
            _closeBtn.Clicked += () => Close(false);
        }

        protected override void InitializeComponents()
        {
            // CloseBtn and OkBtn are searched inside the GoldenRoomUnlocked node only, so ids
            // elsewhere in the scene are not matched.
            _popup = _sceneObject.FindById<ControlNode>("GoldenRoomUnlocked");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            base.InitializeComponents();
        }
    }
}
