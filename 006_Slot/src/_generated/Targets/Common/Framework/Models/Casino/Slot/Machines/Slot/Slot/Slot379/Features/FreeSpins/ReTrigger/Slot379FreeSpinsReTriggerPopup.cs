/*
 * Popup shown when free spins are retriggered, loaded from the scene object named in its resource
 * attribute. Its animations are driven by posting show, idle and hide events to the root node's
 * state machine, and each call returns an awaitable, cancellable task. A touch released anywhere
 * on the touch panel raises CloseButtonPressed; that handler is attached in OnInitialize and
 * removed in Dispose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Facebook.Common;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.ReTrigger
{
    [DynamicSlotResource("slot/popups/free_spins/re_trigger.object")]
    public class Slot379FreeSpinsReTriggerPopup : PopupV3Layout<Unit>
    {
        protected readonly AbstractTouchTranslator TouchTranslator;
    
        private ControlNode _root;
        
        public event Action CloseButtonPressed;
    
        public Slot379FreeSpinsReTriggerPopup(ContainerNode node, AbstractTouchTranslator touchTranslator) : base(node)
        {
            TouchTranslator = touchTranslator;
        }
    
        #region API
    
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The scene object must be a ControlNode; the cast throws otherwise.
            _root = (ControlNode)_sceneObject;
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // The whole touch panel is listened to rather than a button, so any tap release counts
            // as a close request.
            TouchTranslator.TouchPanel.Up += OnScreenClick;
        }
        
        private void OnScreenClick(Touch arg1, Touch arg2)
        {
            CloseButtonPressed?.Invoke();
        }
    
        #region Animation
    
        public Task ShowAsync(CancellationToken token)
        {
            return _root.PostStateMachineEventAsync("show", token).WithCancellation(token);
        }
    
        public Task IdleAsync(CancellationToken token)
        {
            return _root.PostStateMachineEventAsync("idle", token).WithCancellation(token);
        }
        
        public Task HideAsync(CancellationToken token)
        {
            return _root.PostStateMachineEventAsync("hide", token).WithCancellation(token);
        }
        
        #endregion
    
        #endregion
        
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing before base disposal stops the touch panel from calling into a
            // disposed popup.
            TouchTranslator.TouchPanel.Up -= OnScreenClick;
            base.Dispose(disposing);
        }
    }
}
