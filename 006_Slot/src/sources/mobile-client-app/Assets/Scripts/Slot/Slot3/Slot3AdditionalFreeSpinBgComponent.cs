/*
 * Moves an extra free-spin background node between its "fs" and "default" state-machine states as
 * free spins start, are recovered and end. Initialize looks the node up by id in the game scene
 * and registers for messages only when the node is found. Because of that, the handlers use the
 * node without a null check. Dispose removes the listener again.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot3
{
    internal class Slot3AdditionalFreeSpinBgComponent :
        SlotComponent,
        IListener<End>,
        IListener<Start>,
        IListener<Recovery>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlotSceneProvider _slotSceneProvider;

        private ControlNode _freeSpinAdditionalBg;

        public Slot3AdditionalFreeSpinBgComponent(IEventAggregator eventAggregator, ISlotSceneProvider slotSceneProvider)
        {
            _eventAggregator = eventAggregator;
            _slotSceneProvider = slotSceneProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            _freeSpinAdditionalBg = _slotSceneProvider.GameScene.FindById<ControlNode>(
                "fs_bg_2");

            // When the node is missing, the component never registers, so none of the handlers can
            // run against a null node.
            if (_freeSpinAdditionalBg != null)
            {
                _eventAggregator.AddListener(this);
            }
        }

        public void Handle(End message)
        {
            _freeSpinAdditionalBg.PostStateMachineEvent("default");
        }

        public void Handle(Start message)
        {
            _freeSpinAdditionalBg.PostStateMachineEvent("fs");
        }

        /// <summary>
        /// Recovery posts the same state as Start, so a restored free-spin session shows the
        /// free-spin background.
        /// </summary>
        public void Handle(Recovery message)
        {
            _freeSpinAdditionalBg.PostStateMachineEvent("fs");
        }

        public override void Dispose()
        {
            // RemoveListener is called here even when Initialize skipped registration because the
            // node was missing.
            _eventAggregator.RemoveListener(this);
            base.Dispose();
        }
    }
}
