/*
 * Moves the start-free-spin popup out of the base flow and into a runner step. The empty override
 * stops the base class from showing the popup by itself. Run shows it through the base method, but
 * only when the current response has IsScatter set. After the popup closes, the popcorn animation
 * is awaited first if the previous response had no free spins, and then the base close handling
 * runs.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot167.Animation;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot167
{
    internal class Slot167PopupEventSenderComponent : PopupEventSenderComponent, IRunnerComponent
    {
        private readonly Slot167PopcornAnimationComponent _popcornAnimation;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot167PopupEventSenderComponent(
            Slot167PopcornAnimationComponent popcornAnimation,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _popcornAnimation = popcornAnimation;
            _responseProvider = responseProvider;
        }

        protected override void OnStartFreeSpinPopup(SpinResponse current, SpinResponse previous)
        {
        }

        public void Run(Awaiter<bool> awaiter)
        {
            var current = _responseProvider.Current;
            var previous = _responseProvider.Previous;
            if (current.IsScatter)
            {
                // The reference taken here is released as soon as the base call returns.
                awaiter.AddRef();
                base.OnStartFreeSpinPopup(current, previous);
                awaiter.Release();
            }
        }

        protected override async void ProcessAfterStartFreeSpinPopupClosed()
        {
            if (_responseProvider.Previous.FreeSpins.Count == 0)
            {
                await _popcornAnimation.StartAnimationAsync();
            }
            base.ProcessAfterStartFreeSpinPopupClosed();
        }
    }
}
