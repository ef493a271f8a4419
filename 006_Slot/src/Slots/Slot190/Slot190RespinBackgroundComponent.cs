/*
 * Switches the outer background node to its respin state when a lock-it-link feature starts and
 * back to its hidden state when it ends, by posting state-machine events to it. The node is looked
 * up in Initialize, so Initialize has to run before either message arrives.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.Components.LockItLink.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot190
{
    public class Slot190RespinBackgroundComponent : ListenerSlotComponent,
        IListener<LockItLinkEvents.Start>,
        IListener<LockItLinkEvents.End>
    {
        private readonly string _respinBgName;
        private readonly string _respinState;
        private readonly string _hideState;

        private AbstractNode _outerBg;

        /// <summary>
        /// Defaults give the node id and the two state names used unless the caller passes others.
        /// </summary>
        public Slot190RespinBackgroundComponent(string respinBgName="outer_bg", string respinState="bg_1", string hideState = "bg_0")
        {
            _respinBgName = respinBgName;
            _respinState = respinState;
            _hideState = hideState;
        }

        public override void Initialize()
        {
           base.Initialize(); 
           _outerBg = MachineEnvironment.SlotScene.FindById(_respinBgName);
        }

        public void Handle(LockItLinkEvents.Start message)
        {
            _outerBg.PostStateMachineEvent(_respinState);
        }

        public void Handle(LockItLinkEvents.End message)
        {
            _outerBg.PostStateMachineEvent(_hideState);
        }
    }
}
