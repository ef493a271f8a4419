using TelmeRia.Shared.Slot.EnvironmentComponents;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    /// <summary>
    /// The actions a progress panel plays on the reels' icons that feed it: the icon's animation started (as its
    /// ball flies to the panel) and stopped (when the panel has taken them all).
    /// </summary>
    internal static class ProgressPanelHelper
    {
        public static AbstractIntervalAction GetStartIconAction(MachineEnvironment machineEnvironment, Entity entity)
        {
            return new FuncIntervalAction(() => machineEnvironment.ReelEngine.StartAnimation(entity));
        }

        public static AbstractIntervalAction StopIconAction(MachineEnvironment machineEnvironment, Entity entity)
        {
            return new FuncIntervalAction(() => machineEnvironment.ReelEngine.StopAnimation(entity));
        }
    }
}
