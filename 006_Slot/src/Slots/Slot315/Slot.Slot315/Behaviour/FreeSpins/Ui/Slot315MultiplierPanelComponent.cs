/*
 * Keeps the Slot315 multiplier panel in step with spin responses. It shows the default x2 at
 * start. After each exit from the make-request state it reads the newest response. During an
 * ongoing free-spins round it writes that response's multiplier and, in mode 1, plays the panel
 * animation.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

// ReSharper disable once CheckNamespace
namespace TelmeRia.Slot.Slot.Slot315.Panels
{
    internal class Slot315MultiplierPanelComponent : SlotComponent
    {
        private const int DefaultMultiplierValue = 2;

        private readonly Slot315MultiplierPanelController _controller;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IGameStateMachine<SpinResponse> _stm;

        public Slot315MultiplierPanelComponent(Slot315MultiplierPanelController controller,
            IGameStateMachine<SpinResponse> stm, IResponseProvider<SpinResponse> response)
        {
            _controller = controller;
            _response = response;
            _stm = stm;
        }

        public override void Initialize()
        {
            base.Initialize();
            _controller.SetMultiplier(DefaultMultiplierValue);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Subscribe and Unsubscribe must be called in pairs, since each attaches or detaches
            // OnMakeRequest on the same state's Exited event.
            _stm.GetMakeRequest().Exited += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            _stm.GetMakeRequest().Exited -= OnMakeRequest;
            base.Unsubscribe();
        }

        private void OnMakeRequest()
        {
            // A round counts as ongoing only if the previous response had free spins left. With no
            // previous response the count is 0 and the panel is left as it is.
            bool isFreeSpins = (_response.Previous?.FreeSpins.Count ?? 0) > 0;

            if (_response.Current.TotalFreeSpins is { } current and > 0 && isFreeSpins)
            {
                _controller.SetMultiplier(_response.Current.FreeSpinsMultiplier);

                if (_response.Current.freeSpinModeId == 1)
                {
                    _controller.Anim();
                }
            }
        }
    }
}
