/*
 * Base layout for respin popups that animate by posting named state machine events to their scene
 * object. ShowAsync posts the show event and HideAsync posts the hide event; subclasses add their
 * own nodes.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene;
using Slots.Common.Helpers;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup
{
    public abstract class Slot333DefaultAutoClosePopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Event names default to "show" and "hide" until WithStates replaces them.
        /// </summary>
        private string _showState = "show";
        private string _hideState = "hide";
        
        protected Slot333DefaultAutoClosePopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Call this before ShowAsync or HideAsync to use other event names. Both arguments are
        /// always assigned, so omitting one resets it to its default.
        /// </summary>
        public void WithStates(string showState = "show", string hideState = "hide")
        {
            _showState = showState;
            _hideState = hideState;
        }
        
        public Task ShowAsync(CancellationToken token)
        {
            // The task completes when the posted event's animation task does, or ends early as
            // cancelled through the token.
            var anim = _sceneObject.PostStateMachineEventAsync(_showState, token);
            return anim.WithCancellation(token);
        }
        
        public Task HideAsync(CancellationToken token)
        {
            var anim = _sceneObject.PostStateMachineEventAsync(_hideState, token);
            return anim.WithCancellation(token);
        }
    }
}
