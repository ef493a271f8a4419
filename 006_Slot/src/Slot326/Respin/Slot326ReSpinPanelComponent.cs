/*
 * Keeps the re-spin panel counter in step with the game state machine. Initialize shows the count
 * from the start-game response when it is above zero. Handlers on the MakeRequest enter and Stop
 * exit transitions compare the current and previous ReSpinCount. When a request is made, the
 * counter shows one less than before, or the new lower count. When a stop is reached, the counter
 * shows the new count if it grew or stayed the same.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot269.Respin;

namespace TelmeRia.Slot.Slot.Slot326.Respin
{
    public class Slot326ReSpinPanelComponent : SlotComponent
    {
        private readonly ISlot326ReSpinPanelController _controller;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IStartGameResponseProvider _sgrProvider;

        public Slot326ReSpinPanelComponent(
            IGameStateMachine<SpinResponse> stm,
            ISlot326ReSpinPanelController controller,
            IStartGameResponseProvider sgrProvider)
        {
            _stm = stm;
            _controller = controller;
            _sgrProvider = sgrProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stm.GetStop().ParamedExited += OnStop;
            _stm.GetMakeRequest().ParamedEntered += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            // Handlers are removed in the reverse order from Subscribe.
            _stm.GetMakeRequest().ParamedEntered -= OnMakeRequest;
            _stm.GetStop().ParamedExited -= OnStop;
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();
            // Restores the counter only when the game starts with re-spins remaining. A count of
            // zero leaves the panel as it is.
            int respinsCount = _sgrProvider.Response.SpinResponse.ReSpinCount;
            if (respinsCount > 0)
            {
                _controller.UpdateCounter(respinsCount);
            }
        }

        private void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            // Does nothing when the previous response had no re-spins left.
            if (previous.ReSpinCount > 0)
            {
                // When the count did not drop, the panel shows previous minus one. For example,
                // previous 2 and current 3 show 1 at the request and then 3 at the stop. When the
                // count dropped, as with previous 3 and current 2, it shows 2.
                if (current.ReSpinCount >= previous.ReSpinCount)
                {
                    _controller.UpdateCounter(previous.ReSpinCount - 1);
                }
                else
                {
                    _controller.UpdateCounter(current.ReSpinCount);
                }
            }
        }

        private void OnStop(SpinResponse current, SpinResponse previous)
        {
            // The counter is updated after a stop only if re-spins were running and the count did
            // not drop. Drops were already shown when the request was made.
            if (previous.ReSpinCount > 0 && current.ReSpinCount >= previous.ReSpinCount)
            {
                _controller.UpdateCounter(current.ReSpinCount);
            }
        }
    }
}
