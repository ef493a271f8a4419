/*
 * Shared base for the main wild meter views, bound to the scene node with id main_indicator. The
 * node is looked up lazily on first use. Fly posts the fly event to it, and SetColor posts fs_
 * followed by the given color: for example, "red" posts fs_red.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot332.Wild.View
{
    public abstract class Slot332MainWildMeterControllerBase : Slot332WildMeterControllerBase
    {
        protected Slot332MainWildMeterControllerBase(
            ISlotSceneProvider sceneProvider, 
            IFramePulse framePulse, 
            string tag) : base(framePulse)
        {
            Tag = tag;
            
            // Lazy, so the scene lookup waits until the node is first needed.
            Node = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>($"main_indicator"));
        }
        
        public void Fly()
        {
            Node.Value.PostStateMachineEvent("fly");    
        }

        public void SetColor(string color)
        {
            Node.Value.PostStateMachineEvent($"fs_{color}");
        }
    }
}
