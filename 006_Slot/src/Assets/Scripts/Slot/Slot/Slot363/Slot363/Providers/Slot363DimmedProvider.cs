/*
 * Switches the scene container with id "chests" between a dimmed and a default look by posting the
 * "dim" or "default" state machine event to it.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot363.Providers
{
    public class Slot363DimmedProvider
    {
        private const string ChestsContainerId = "chests";
        
        private readonly Lazy<ControlNode> _chestsContainer;
        
        public Slot363DimmedProvider(ISlotSceneProvider slotSceneProvider) 
        {
            // The lookup is deferred to the first Dim or UnDim call, so the slot scene must exist
            // by then; the node found is reused on every later call.
            _chestsContainer = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(ChestsContainerId));
        }
        
        public void Dim()
        {
            DimProgressionComponent(true);
        }
        
        public void UnDim()
        {
            DimProgressionComponent(false);
        }
        
        private void DimProgressionComponent(bool dim)
        {
            _chestsContainer.Value.PostStateMachineEvent(dim ? "dim" : "default");
        }

    }
}
