using System;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.StartSlot.V3
{
    /// <summary>
    /// The machine's start popup: its scene plays the state it is opened with. A popup opened as one that may close
    /// (isPossibleClose, as the one-argument Init opens it) closes itself when the state's animation ends; one that may not
    /// waits for its controller (or the back button) to close it (340's tooltip, DynamicCloseOnButtonPressNoStartSlotPopupController).
    /// </summary>
    [SlotResource("slot/popups/start-slot/scene.object")]
    public class StartSlotPopup : PopupV3Layout<Unit>
    {
        protected bool _isPossibleClose = true;

        public StartSlotPopup(ContainerNode node) : base(node)
        {
        }

        public void Init(string animName)
        {
            Init(animName, _isPossibleClose);
        }

        public virtual async void Init(string animName, bool isPossibleClose)
        {
            _isPossibleClose = isPossibleClose;
            try
            {
                await _sceneObject.PostStateMachineEventAsync(animName, _cancelationToken);
                if (_isPossibleClose)
                {
                    Close(Unit.Nothing);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        public void ShowCustomState(string state)
        {
            _sceneObject.PostStateMachineEvent(state);
        }

        public override bool OnNavigateBack()
        {
            return _isPossibleClose || base.OnNavigateBack();
        }
    }
}
