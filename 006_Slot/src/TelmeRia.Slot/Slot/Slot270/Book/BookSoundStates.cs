namespace TelmeRia.Slot.Slot.Slot270.Book
{
    /// <summary>States a book card plays by name (the card's "selected" state, with its sound).</summary>
    public enum BookSoundStates
    {
        selected,
    }
}
