/*
 * Switches the reel background node "reel_bg_0" between its "fs" and "default" state-machine
 * states as free spins start, are recovered or end.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Components;
using Slots.Common;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot248
{
    internal class Slot248FreeSpinsComponent : ListenerSlotComponent, 
        IListener<Start>, IListener<Recovery>, IListener<End>
    {
        private AbstractNode _bg;
        
        public override void Initialize()
        {
            base.Initialize();
            // Initialize must run before any handler, because each handler posts to _bg.
            _bg = MachineEnvironment.SlotScene.FindById<AbstractNode>("reel_bg_0");
        }

        public void Handle(Start message)
        {
            _bg.PostStateMachineEvent("fs");
        }

        public void Handle(End message)
        {
            _bg.PostStateMachineEvent("default");
        }

        public void Handle(Recovery message)
        {
            // Recovery posts the same "fs" state as Start, so a restored free-spin session shows
            // the same background.
            _bg.PostStateMachineEvent("fs");
        }
    }
}
