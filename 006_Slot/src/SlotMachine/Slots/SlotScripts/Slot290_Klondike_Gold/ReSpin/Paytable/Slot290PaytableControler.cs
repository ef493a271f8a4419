/*
 * Advances the re-spin paytable. Update computes the next level state, records it in the shared
 * state holder and switches the paytable scene to that state's color. Disable returns the scene to
 * default and empties the state history.
 */
namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable
{
    public class Slot290PaytableControler
    {
        private readonly Slot290PaytableHolder _paytableHolder;
        private readonly Slot290PaytableStateHolder _stateHolder;
        private readonly Slot290PaytableStateProvider _stateProvider;

        public Slot290PaytableControler(Slot290PaytableHolder paytableHolder,
                                        Slot290PaytableStateHolder stateHolder,
                                        Slot290PaytableStateProvider stateProvider)
        {
            _paytableHolder = paytableHolder;
            _stateHolder = stateHolder;
            _stateProvider = stateProvider;
        }

        public void Update()
        {
            var state = _stateProvider.GetNextState();
            // The state is saved before it is applied, because the provider limits each later step
            // relative to the last saved level.
            _stateHolder.SaveState(state);
            _paytableHolder.SetMode(state.Color);
        }

        public void Disable()
        {
            _paytableHolder.SetMode("default");
            _stateHolder.ClearStates();
        }
    }
}
