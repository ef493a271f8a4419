/*
 * Tracks the displayed free-spins count in CurrentCount, writes it to the "fs_txt" text of the
 * counter node, and posts the node's state events. The count is taken from the current response at
 * the start and on each update, while AddCurrentFreeSpinsAsync raises it locally in between.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286FreeSpinsCounterController
    {
        protected int CurrentCount;
        private readonly IFreeSpinsCounterObjectProvider _objectProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot286FreeSpinsCounterController(
            IFreeSpinsCounterObjectProvider objectProvider,
            IResponseProvider<SpinResponse> responseProvider
        )
        {
            _objectProvider = objectProvider;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// A new Lazy is built on each read, so every use calls the provider again instead of
        /// reusing a cached node.
        /// </summary>
        private Lazy<AbstractNode> FreeSpinsCounterObject => new Lazy<AbstractNode>(() => _objectProvider.GetCounterObject);

        private AbstractTextRendererNode FreeSpinsCounterTextObject =>
            FreeSpinsCounterObject.Value.FindById<AbstractTextRendererNode>("fs_txt");

        public void SetStartFreeSpins()
        {
            // A missing current response gives 0.
            CurrentCount = _responseProvider.Current?.CurrentFreeSpins ?? 0;
            FreeSpinsCounterTextObject.TextRenderer.Text = CurrentCount.ToString();
        }

        public virtual Task AddCurrentFreeSpinsAsync(int count, CancellationToken token)
        {
            // Example: 7 plus an award of 2 shows 9 before the "anim" event is posted.
            CurrentCount += count;
            FreeSpinsCounterTextObject.TextRenderer.Text = CurrentCount.ToString();
            return SetAnimStateAsync(token);
        }

        public virtual void UpdateCurrentFreeSpins()
        {
            // Subtraction binds before ??, so a response count of 8 shows 7 and a missing response
            // shows 0.
            CurrentCount = _responseProvider.Current?.CurrentFreeSpins - 1 ?? 0;
            FreeSpinsCounterTextObject.TextRenderer.Text = CurrentCount.ToString();
        }

        public void SetDefaultState()
        {
            FreeSpinsCounterObject.Value?.PostStateMachineEvent("default");
        }

        public void SetShowState()
        {
            FreeSpinsCounterObject.Value?.PostStateMachineEvent("show");
        }

        public Task? SetAnimStateAsync(CancellationToken token)
        {
            return FreeSpinsCounterObject.Value?.PostStateMachineEventAsync("anim", token);
        }
    }
}
