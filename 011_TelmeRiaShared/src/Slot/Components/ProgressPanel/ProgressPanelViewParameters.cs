/*
 * Bundles what a progress panel view takes from the machine environment, namely the game and sound
 * scenes, the frame pulse and the cancellation source, all read once when the object is built.
 */
using System.Threading;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    internal class ProgressPanelViewParameters
    {
        public ContainerNode GameScene { get; private set; }

        public ContainerNode SoundsScene { get; private set; }

        public IFramePulse FramePulse { get; private set; }
        
        public MachineEnvironment MachineEnvironment { get; private set; }

        public CancellationTokenSource CancellationTokenSource { get; private set; }

        /// <param name="machineEnvironment"></param>
        public ProgressPanelViewParameters(MachineEnvironment machineEnvironment)
        {
            MachineEnvironment = machineEnvironment;
            GameScene = machineEnvironment.GameScene;
            SoundsScene = machineEnvironment.SoundsScene;
            // This reads through the property set just above, so it comes from the same
            // environment as the other values.
            FramePulse = MachineEnvironment.Game.FramePulse;
            // The source is captured here, so a source replaced on the environment later is not
            // seen.
            CancellationTokenSource = machineEnvironment.CancellationTokenSource;
        }
    }
}
