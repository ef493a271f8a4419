/*
 * Shows and hides the super free spins rounds meter and writes its current and total round
 * numbers. Scene nodes are looked up lazily, on first use, so the scene only needs to exist by the
 * first Show or Hide call.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.SuperFreeSpins
{
    public class Slot379SuperFreeSpinsRoundsCounterController
    {
        private readonly Lazy<ControlNode> _roundsNode;
        private readonly Lazy<AbstractTextRendererNode> _currentRound;
        private readonly Lazy<AbstractTextRendererNode> _totalRound;

        public Slot379SuperFreeSpinsRoundsCounterController(ISlotSceneProvider slotSceneProvider)
        {
            _roundsNode = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("playingRound_meter"));
            // Both text lookups go through the meter node, so they trigger its lookup first if it
            // has not run yet.
            _currentRound = new Lazy<AbstractTextRendererNode>(() => _roundsNode.Value.FindById<AbstractTextRendererNode>("current_round"));
            _totalRound = new Lazy<AbstractTextRendererNode>(() => _roundsNode.Value.FindById<AbstractTextRendererNode>("total_round"));
        }

        public void Show(int current, int total)
        {
            // The show event is posted before the texts are set. Both numbers are written as plain
            // integers, for example "2" and "5".
            _roundsNode.Value.PostStateMachineEvent("show");
            _currentRound.Value.TextRenderer.Text = current.ToString();
            _totalRound.Value.TextRenderer.Text = total.ToString();
        }

        public void Hide()
        {
            _roundsNode.Value.PostStateMachineEvent("hide");
        }
    }
}
