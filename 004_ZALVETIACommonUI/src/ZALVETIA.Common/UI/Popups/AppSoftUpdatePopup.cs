/*
 * Shows a soft-update popup whose result is a bool, with an update button and a close button. The
 * update button is registered with the SoundManager in OnInitialize and unregistered in Dispose.
 * Clicking it closes the popup with true.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

// ReSharper disable once CheckNamespace
namespace ZALVETIA.Common.UserInterface.Popups
{
    [SceneResource("Popups/General/sceneSoftUpdate.object")]
    public class AppSoftUpdatePopup : PopupV3Layout<bool>
    {
        private readonly SoundManager _soundManager;

        protected ControlNode _softUpdate;
        protected ButtonNode _updateBtn;
        protected ButtonNode _closeBtn;
        protected ControlNode _popup_bounds;
        protected BitmapTextNode _btnName;

        public AppSoftUpdatePopup(ContainerNode node, SoundManager soundManager) : base(node)
        {
            _soundManager = soundManager;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // This registration is undone in Dispose; the two calls must stay paired for the same
            // button.
            _soundManager.Subscribe(_updateBtn);

            // Only the update button is wired here, and it gives the result true.
            _updateBtn.Clicked += () => Close(true);
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes only on an explicit dispose, not on a finalizer pass, and always before
            // the base class disposes.
            if (disposing)
            {
                _soundManager.Unsubscribe(_updateBtn);
            }

            base.Dispose(disposing);
        }

        public static class States
        {
            public const string Up = "up";
        }

        public void UpdateBtn_Up()
        {
            _updateBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Sends the up event to the close button's state machine; nothing in this class handles
        /// that button's clicks.
        /// </summary>
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _softUpdate = _sceneObject.FindById<ControlNode>("SoftUpdate");
            _updateBtn = _softUpdate.FindById<ButtonNode>("UpdateBtn");
            _closeBtn = _softUpdate.FindById<ButtonNode>("CloseBtn");
            _popup_bounds = _softUpdate.FindById<ControlNode>("popup_bounds");
            _btnName = _updateBtn.FindById<BitmapTextNode>("BtnName");
            base.InitializeComponents();
        }
    }
}
