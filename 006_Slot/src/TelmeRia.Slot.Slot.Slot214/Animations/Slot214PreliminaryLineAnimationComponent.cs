/*
 * Runner component that plays a line animation on the spin that moves the game from regular mode
 * into free spins, and holds the runner until it finishes.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot214.Animations
{
    /// <summary>
    /// Adds preliminary line animation as runner component at regular -> FS mode change
    /// </summary>
    internal sealed class Slot214PreliminaryLineAnimationComponent : SlotComponent,
        IRunnerComponent
    {
        private readonly ILineAnimator _animator;

        public Slot214PreliminaryLineAnimationComponent(ILineAnimator animator)
        {
            _animator = animator;
        }

        /// <summary>
        /// Plays only when the previous freeSpinModeId was 0 and the current one is 1. For example,
        /// previous 0 and current 1 plays the animation; with no previous response, as on the first
        /// spin after loading, it does nothing. AddRef/Release keep the runner waiting for the
        /// awaited animation.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            if (CurrentResponse.freeSpinModeId == 1 && PreviousResponse != null && PreviousResponse.freeSpinModeId == 0)
            {
                awaiter.AddRef();
                await _animator.ExecuteLineActionAsync();
                awaiter.Release();
            }
        }
    }
}
