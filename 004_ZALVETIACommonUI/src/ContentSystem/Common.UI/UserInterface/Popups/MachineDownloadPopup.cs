/*
 * Asks the user to confirm downloading a machine and closes with true for OK or false for Cancel.
 * Callers fill in the machine name and byte size through the setters. OnInitialize subscribes only
 * the OK and Cancel buttons to sound and attaches their close handlers. Dispose unsubscribes the
 * same two buttons. No click handler is attached to the close button here. The state methods send
 * "up" or "dis" events to the buttons' state machines.
 */
using ZALVETIA.Common.UI.Model.SceneBehaviors;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    [SceneResource("Popups/General/sceneMachineDownload.object", AsyncStates.Default)]
    public class MachineDownloadPopup : PopupV3Layout<bool>
    {
        private readonly SoundManager _soundManager;

        /// <summary>
        /// These node fields are assigned in InitializeComponents and are null before it runs.
        /// </summary>
        protected ControlNode _machineDownload;
        protected ButtonNode _closeBtn;
        protected ButtonNode _cancelBtn;
        protected ButtonNode _okBtn;
        protected BitmapTextNode _machineName;
        protected MultilineBitmapTextNode _machineSize;
        protected ControlNode _popup_bounds;

        public MachineDownloadPopup(ContainerNode node, SoundManager soundManager) : base(node)
        {
            _soundManager = soundManager;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _soundManager.Subscribe(_okBtn, _cancelBtn);

            _okBtn.Clicked += () =>
            {
                // The bool given to Close becomes the popup's result: true means the download was
                // accepted.
                Close(true);
            };

            _cancelBtn.Clicked += () => { Close(false); };
        }

        public void SetMachinesName(string machine)
        {
            _machineName.TextRenderer.Text = machine;
        }

        /// <summary>
        /// The size is treated as a byte count and shown in shortened form through
        /// ToShortenedBytesString.
        /// </summary>
        public void SetSize(long size)
        {
            _machineSize.TextRenderer.Text = size.ToShortenedBytesString();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Runs only for explicit disposal and mirrors the subscription made in
                // OnInitialize.
                _soundManager.Unsubscribe(_okBtn, _cancelBtn);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Names of the state machine events sent by the methods below.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
        }
        
        public void CloseBtn_Up()
        {
        	_closeBtn.StateMachine.SendEvent("up");
        }

        public void CancelBtn_Up()
        {
        	_cancelBtn.StateMachine.SendEvent("up");
        }

        public void CancelBtn_Dis()
        {
        	_cancelBtn.StateMachine.SendEvent("dis");
        }

        public void OkBtn_Up()
        {
        	_okBtn.StateMachine.SendEvent("up");
        }

        public void OkBtn_Dis()
        {
        	_okBtn.StateMachine.SendEvent("dis");
        }


        protected override void InitializeComponents()
        {
            // Every child node is searched under the MachineDownload node, so that lookup must
            // succeed first. The base call runs after the fields are set.
            _machineDownload = _sceneObject.FindById<ControlNode>("MachineDownload");
            _closeBtn = _machineDownload.FindById<ButtonNode>("CloseBtn");
            _cancelBtn = _machineDownload.FindById<ButtonNode>("CancelBtn");
            _okBtn = _machineDownload.FindById<ButtonNode>("OkBtn");
            _machineName = _machineDownload.FindById<BitmapTextNode>("MachineName");
            _machineSize = _machineDownload.FindById<MultilineBitmapTextNode>("MachineSize");
            _popup_bounds = _machineDownload.FindById<ControlNode>("popup_bounds");
            
            base.InitializeComponents();
        }
        
    }
}
