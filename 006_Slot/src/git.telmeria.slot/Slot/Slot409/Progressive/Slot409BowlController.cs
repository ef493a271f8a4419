/*
 * Drives a scene node's state machine for the progress bowl by posting named events:
 * "milestone_{n}" for progress, "default" and "win". The node is found by id the first time any
 * method runs and is then cached, so the scene must be loaded before the first call.
 */
namespace TelmeRia.Slot.Slot.Slot409.Progressive
{
    using TelmeRia.Slot.Scene;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common.Helpers;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public class Slot409BowlController
    {
        /// <summary>
        /// Length of the wait in WinAsync, passed to GameTimer.Wait.
        /// </summary>
        private const int WinAnimationDelay = 1000;
        private const string MilestonePattern = "milestone_{0}";

        private readonly Lazy<ControlNode> _bowlNode;

        public Slot409BowlController(string progressNodeName, ISlotSceneProvider slotSceneProvider)
        {
            // Lazy defers the FindById lookup until first use, since the scene may not exist yet
            // when this object is constructed.
            this._bowlNode = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(progressNodeName));
        }

        public Task SetProgressAsync(int milestone, CancellationToken token)
        {
            return this._bowlNode.Value.PostStateMachineEventAsync($"milestone_{milestone}", token);
        }
		
		public void Default()
        {
            // The returned task is discarded, and the default token means the transition cannot be
            // cancelled.
            this._bowlNode.Value.PostStateMachineEventAsync("default", default);
        }

        public void SetProgress(int milestone)
        {
            this._bowlNode.Value?.PostStateMachineEvent($"milestone_{milestone}");
        }

        /// <summary>
        /// Returns an interval action that posts the event and waits on it, so it can be placed in
        /// an action sequence; null when the node lookup found nothing.
        /// </summary>
        public AbstractIntervalAction GetSetProgressAction(int milestone)
        {
            return this._bowlNode.Value?.PostStateMachineEventAndWait($"milestone_{milestone}");
        }

        public void Win()
        {
            this._bowlNode.Value?.PostStateMachineEvent("win");
        }

        /// <summary>
        /// The win event itself is not awaited; the returned task ends after WinAnimationDelay or
        /// when the token is cancelled.
        /// </summary>
        public Task WinAsync(CancellationToken token)
        {
            this._bowlNode.Value?.PostStateMachineEvent("win");

            return GameTimer.Wait(WinAnimationDelay, token: token).WithCancellation(token);
        }
    }
}
