/*
 * Carries the settings for one slot mode: the animation state names on top of the base data of
 * mode id, engines, scenes and active and inactive states. The switcher reads each instance once
 * to build one activation controller for that mode.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher
{

    internal class Slot280SlotActivationInfo : SlotActivationInfo
    {

        public string AnimActiveState { get; }

        public string AnimInactiveState { get; }


        public Slot280SlotActivationInfo(int modeId, IReadOnlyList<ReelEngine> engines, IReadOnlyList<ControlNode> scenes, string activeState, string inactiveState,
            string animActiveState, string animInactiveState)
            : base(modeId, engines, scenes, activeState, inactiveState)
        {
            AnimActiveState = animActiveState;
            AnimInactiveState = animInactiveState;
        }

    }

}
