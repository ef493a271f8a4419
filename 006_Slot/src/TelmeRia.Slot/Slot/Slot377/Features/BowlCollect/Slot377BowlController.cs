using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot377.Providers.Progressions;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot377.Features.BowlCollect
{
    /// <summary>
    /// The bowl that collects the flying cash icons' coins: it shows the reached milestone of the bowl progression
    /// and moves to the next one when the last coin of a spin reaches a checkpoint.
    /// </summary>
    public class Slot377BowlController
    {
        private const string BowlNodeId = "bowl";
        private const string CollectCoinEvent = "collect";
        private const string MilestonePattern = "milestone_{0}";

        private readonly ISlot377ProgressStateProvider _progressStateProvider;
        private readonly Lazy<ControlNode> _bowlNode;

        public Slot377BowlController(ISlotSceneProvider slotSceneProvider, ISlot377ProgressStateProvider progressStateProvider)
        {
            _progressStateProvider = progressStateProvider;
            _bowlNode = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(BowlNodeId));
        }

        public void InitializeStates()
        {
            _progressStateProvider.UpdateStartGameStates();
            _bowlNode.Value?.PostStateMachineEvent(string.Format(MilestonePattern, Math.Max(_progressStateProvider.CurrentIndex, 0)));
        }

        public async Task PlayCollectCoinAnimAsync(CancellationToken token, bool isLastIcon)
        {
            await _bowlNode.Value.PostStateMachineEventAsync(CollectCoinEvent, token);

            if (isLastIcon && _progressStateProvider.CheckPointReached())
            {
                var milestone = _progressStateProvider.GetNextIndex();
                await _bowlNode.Value.PostStateMachineEventAsync(string.Format(MilestonePattern, milestone), token);
            }
        }
    }
}
