/*
 * Drives reel highlight effects by posting state machine events to the "highlight" scene node and
 * its "reel_{n}" children.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.ReelHighlighter
{
    public class Slot321ReelHighlighterController
    {
        /// <summary>
        /// Found lazily on first use, so the slot scene must be loaded before any Show or Hide
        /// call.
        /// </summary>
        private readonly Lazy<ControlNode> _highlighterNode;
        private readonly string ReelPattern = "reel_{0}";

        public Slot321ReelHighlighterController(ISlotSceneProvider sceneProvider)
        {
            _highlighterNode = new Lazy<ControlNode>(() => { return sceneProvider.SlotScene.FindById<ControlNode>("highlight"); });
        }

        /// <summary>
        /// Starts one show per location and completes when all have; an empty list gives an already
        /// completed task.
        /// </summary>
        public Task ShowAsync(IList<int> locations, CancellationToken token)
        {
            var tasks = new List<Task>(locations.Count);
            locations.ForEach(location => tasks.Add(ShowAsync(location, token)));

            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// Posts "fs" to the child node "reel_{index}", for example "reel_2" for index 2, and
        /// returns at once without using the token.
        /// </summary>
        public Task ShowAsync(int index, CancellationToken token)
        {
            GetReel(index).PostStateMachineEvent("fs");
            return Task.CompletedTask;
        }

        public Task HideAsync(int index, CancellationToken token)
        {
            GetReel(index).PostStateMachineEvent("default");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Unlike the per-reel calls, this posts "default" to the parent node and awaits the event,
        /// honoring the token.
        /// </summary>
        public Task HideAllAsync(CancellationToken token)
        {
            return _highlighterNode.Value.PostStateMachineEventAsync("default", token).WithCancellation(token);
        }

        private ControlNode GetReel(int index)
        {
            var nodeName = string.Format(ReelPattern, index);
            return _highlighterNode.Value.FindById<ControlNode>(nodeName);
        }
    }
}
