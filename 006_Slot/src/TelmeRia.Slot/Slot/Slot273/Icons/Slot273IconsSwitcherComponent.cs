using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot273.Icons
{
    /// <summary>
    /// When 273's free spins end, the regular game's engine (0) is shown again with the icons of the spin that began
    /// them (the last regular answer's view reels), as 384's end of free spins does with the same switcher. Written
    /// from the builder; the moment and the icons are guesses.
    /// </summary>
    public class Slot273IconsSwitcherComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot273IconsSwitcher _iconsSwitcher;
        private List<List<int>> _regularViewReels;

        public Slot273IconsSwitcherComponent(IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider, Slot273IconsSwitcher iconsSwitcher)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _iconsSwitcher = iconsSwitcher;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetStop().Entered += OnStop;
            _stateMachine.GetFreeSpin().Exited += OnFreeSpinsExited;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetStop().Entered -= OnStop;
            _stateMachine.GetFreeSpin().Exited -= OnFreeSpinsExited;
            base.Unsubscribe();
        }

        private void OnStop()
        {
            var response = _responseProvider.Current;
            if (response != null && response.FreeSpins.Count == 0 && response.ViewReels != null)
            {
                _regularViewReels = response.ViewReels.Select(r => r.ToList()).ToList();
            }
        }

        private void OnFreeSpinsExited()
        {
            if (_regularViewReels != null)
            {
                _iconsSwitcher.SetCurrentIconsForEngine(0, _regularViewReels);
            }
        }
    }
}
