/*
 * Keeps a running win lines multiplier and drives the counter node that displays it. GetMultiplier
 * folds each revealed multiplier into the product, SetMultiplier and ResetMultiplier overwrite it,
 * and UpdateCounter writes a value into the counter's text. Show, Hide and Update post state
 * machine events to the counter node. The node is looked up on first use, so the slot scene must
 * exist by then.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.CustomCounters
{
    /// <summary>
    /// The win lines multiplier counter of the extended grid free spins: each win lines multiplier icon revealed
    /// multiplies the win lines multiplier, which the counter over the reels shows.
    /// </summary>
    public class Slot376WinLinesMultiplierCounterController
    {
        private const int DefaultMultiplier = 1;
        private const string CounterNodeId = "win_lines_multiplier";
        private const string CounterTextId = "multiplier_txt";
        private const string ShowState = "show";
        private const string HideState = "hide";
        private const string UpdateState = "update";

        private readonly Lazy<ControlNode> _counterNode;
        private int _multiplier = DefaultMultiplier;

        public Slot376WinLinesMultiplierCounterController(ISlotSceneProvider slotSceneProvider)
        {
            // Lazy runs FindById only on first access and keeps the result, a null one too, after
            // which every call leaves the counter untouched.
            _counterNode = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(CounterNodeId));
        }

        public int GetMultiplier(int winLinesMultiplier)
        {
            // Example: starting at 1, icons of x2 then x3 return 2, then 6.
            _multiplier *= winLinesMultiplier;

            return _multiplier;
        }

        public void SetMultiplier(int multiplier)
        {
            // Values below 1, such as 0 or negatives, become 1.
            _multiplier = Math.Max(multiplier, DefaultMultiplier);
        }

        public void ResetMultiplier()
        {
            _multiplier = DefaultMultiplier;
        }

        public void UpdateCounter()
        {
            // This overload writes x1, not the stored multiplier.
            UpdateCounter(DefaultMultiplier);
        }

        public void UpdateCounter(int multiplier)
        {
            var text = _counterNode.Value?.FindById<TextRendererNode>(CounterTextId);
            if (text != null)
            {
                text.TextLineRenderer.Text = $"x{Math.Max(multiplier, DefaultMultiplier)}";
            }
        }

        public void Update()
        {
            _counterNode.Value?.PostStateMachineEvent(UpdateState);
        }

        public void Show()
        {
            _counterNode.Value?.PostStateMachineEvent(ShowState);
        }

        public void Hide()
        {
            _counterNode.Value?.PostStateMachineEvent(HideState);
        }
    }
}
