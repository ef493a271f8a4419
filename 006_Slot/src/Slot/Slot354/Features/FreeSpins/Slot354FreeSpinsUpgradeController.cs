/*
 * Plays the scatter shower animation of slot 354's free spins upgrade as an interval action. It
 * posts the "show" state to the "scatter_shower" container and waits for ShowerDuration.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot354.Features.FreeSpins
{
    public class Slot354FreeSpinsUpgradeController
    {
        private const string ScatterShowerId = "scatter_shower";
        private const string ShowerState = "show";
        private const float ShowerDuration = 2000;

        private readonly Lazy<ContainerNode> _scatterShower;

        public Slot354FreeSpinsUpgradeController(ISlotSceneProvider sceneProvider)
        {
            // Lazy means the scene search by id runs on the first use of the node, not in the
            // constructor, and its result is reused after that.
            _scatterShower = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(ScatterShowerId));
        }

        public AbstractIntervalAction ShowScatterShowerAnim()
        {
            // LazyAction defers the whole call, so the event is posted only when the returned
            // action runs, not when the method is called.
            return new LazyAction(() => _scatterShower.Value.PostStateMachineEventAndWait(ShowerState, ShowerDuration));
        }
    }
}
