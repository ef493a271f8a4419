/*
 * Tracks the current progress index, reports whether a checkpoint is reached, gives the next
 * index, and refreshes start-game states.
 */
namespace TelmeRia.Slot.Slot.Slot377.Providers.Progressions
{
    public interface ISlot377ProgressStateProvider
    {
        public int CurrentIndex { get; }
        public bool CheckPointReached();
        public int GetNextIndex();
        public void UpdateStartGameStates();
    }
}
