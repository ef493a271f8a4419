/*
 * Extends the inherited re-spin counter panel. After each manual update, it also switches the
 * "respin_remaining" scene node between its singular and plural label states.
 */
using System;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot137.Respins;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Counter
{
    public class Slot356RespinCounterPanelComponent : Slot137RespinCounterPanelComponent
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Lazy<ControlNode> _respinRemaining;

        public Slot356RespinCounterPanelComponent(ISlotSceneProvider sceneProvider, ISlot137RespinCounterNameConvention nameConvention, int updateDelay) : base(nameConvention, updateDelay)
        {
            _sceneProvider = sceneProvider;
            // The scene lookup is deferred until the first ManualUpdate, so the slot scene is
            // queried at that point rather than in the constructor.
            _respinRemaining = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("respin_remaining"));
        }

        public override void ManualUpdate(int respinCount)
        {
            base.ManualUpdate(respinCount);
            
            // The base update runs first. Then a count of exactly 1 posts "spin", and any other
            // count, including 0 or 2, posts "spins".
            _respinRemaining.Value.PostStateMachineEvent(respinCount == 1 ? "spin" : "spins");
        }
    }
}
