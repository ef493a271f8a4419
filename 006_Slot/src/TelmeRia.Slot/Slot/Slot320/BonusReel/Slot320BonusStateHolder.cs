/*
 * Mutable holder for the current respin state, shared by the state provider, fake reels provider
 * and win icon data; null until PutState is first called.
 */
namespace TelmeRia.Slot.Slot.Slot320.BonusReel
{
    public class Slot320BonusStateHolder
    {
        private Slot320ReSpinState _state;
        
        public Slot320ReSpinState GetState()
        {
            return _state;
        }

        public void PutState(Slot320ReSpinState state)
        {
            _state = state;
        }
    }
}
