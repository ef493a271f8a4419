/*
 * A movable diamond control that exposes itself as its own node and forwards state names to its
 * scene object's state machine.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using System;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
namespace TelmeRia.Slot.Slot.Slot283.Bonus
{
    [NotUniquePerMoment(5)]
    [DynamicSlotResource("slot/fly_item_cont_{0}.object")]
    public class Slot283DiamondObjectUiControl: UiControl, IMovableIcon, IDisposable
    {
        public AbstractNode Node => this; 
        
        public Point CurrentPosition { get; set; }
        
        public Slot283DiamondObjectUiControl(AbstractNode rootNode) : base(rootNode){}
        
        /// <summary>
        /// Posts the name as a state-machine event; the before-bonus controller sends "fly" before
        /// moving the control.
        /// </summary>
        public void SetState(string state)
        {
            _sceneObject.PostStateMachineEvent(state);
        }
    }
}
