/*
 * Switches between the regular reels and the free-spins reels at three points: on first game
 * start, when free spins start, and when the EndOfFreeSpins state is entered. Each time it passes
 * the current response to Slot125SlotSwitcher.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GenericStateMachine;

namespace TelmeRia.Slot.Slot.Slot125.FreeSpins
{
    internal class Slot125FreeSpinsComponent : Slot125BaseFreeSpinsComponent
    {
        public Slot125FreeSpinsComponent(IResponseProvider<SpinResponse> responseProvider,
                                              IGameStateMachine<SpinResponse> stateMachine,
                                              Slot125SlotSwitcher slotSwitcher)
            : base(responseProvider, stateMachine, slotSwitcher)
        {
        }

        protected override void OnGameStart(SpinResponse current, SpinResponse previous)
        {
            // Calling base first detaches the InitGame handler, so this switch runs only once.
            base.OnGameStart(current, previous);
            SlotSwitcher.SwitchEngines(current);
        }

        protected override void OnFreeSpinsStart(SpinResponse current)
        {
            base.OnFreeSpinsStart(current);
            SlotSwitcher.SwitchEngines(current);
        }

        protected override void OnFreeSpinsEnd(SpinResponse current)
        {
            base.OnFreeSpinsEnd(current);
            // The base class passes ResponseProvider.Current as current, so reading it again here
            // gives the same response.
            SlotSwitcher.SwitchEngines(ResponseProvider.Current);
        }
    }
}
