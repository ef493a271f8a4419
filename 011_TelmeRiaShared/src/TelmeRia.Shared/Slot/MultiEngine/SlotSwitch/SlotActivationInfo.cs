using System.Collections.Generic;
using TelmeRia.Core;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.MultiEngine.SlotSwitch
{
    /// <summary>
    /// What a slot switcher shows for one mode: the mode's reel engines and scene objects, and the states the objects
    /// take when the mode is active and when it is not.
    /// </summary>
    public class SlotActivationInfo
    {
        public int ModeId { get; }
        public IReadOnlyList<ReelEngine> Engines { get; }
        public IReadOnlyList<ControlNode> Scenes { get; }
        public string ActiveState { get; }
        public string InactiveState { get; }

        public SlotActivationInfo(int modeId, IReadOnlyList<ReelEngine> engines, IReadOnlyList<ControlNode> scenes,
            string activeState, string inactiveState)
        {
            ModeId = modeId;
            Engines = engines;
            Scenes = scenes;
            ActiveState = activeState;
            InactiveState = inactiveState;
        }
    }
}
