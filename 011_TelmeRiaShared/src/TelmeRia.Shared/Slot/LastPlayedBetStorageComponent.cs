using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot
{
    /// <summary>
    /// Keeps the last played bet (which the slot's service writes at each spin) to the slot that played it: the
    /// storage, one for the whole app, is cleared when a slot opens and when it closes.
    /// </summary>
    public class LastPlayedBetStorageComponent : SlotComponent
    {
        private readonly LastPlayedBetStorage _lastPlayedBetStorage;

        public LastPlayedBetStorageComponent(LastPlayedBetStorage lastPlayedBetStorage)
        {
            _lastPlayedBetStorage = lastPlayedBetStorage;
        }

        public override void Initialize()
        {
            base.Initialize();
            _lastPlayedBetStorage.Reset();
        }

        public override void Unsubscribe()
        {
            _lastPlayedBetStorage.Reset();
            base.Unsubscribe();
        }
    }
}
