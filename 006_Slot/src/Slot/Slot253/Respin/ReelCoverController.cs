/*
 * Wraps the scene node "reel_cover". Show and Hide post the "on" and "off" state machine events
 * and return interval actions that wait for them, so callers can put them in a sequence or run
 * them in parallel.
 */
using TelmeRia.Slot.Scene;

using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

using System;

namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    public class ReelCoverController : IReelCoverController
    {
        private readonly Lazy<ControlNode> _cover;

        public ReelCoverController(ISlotSceneProvider slotSceneProvider)
        {
            this._cover = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("reel_cover"));
        }

        public AbstractIntervalAction Show() => this._cover.Value.PostStateMachineEventAndWait("on");

        public AbstractIntervalAction Hide() => this._cover.Value.PostStateMachineEventAndWait("off");
    }
}
