namespace TelmeRia.Slot.Slot.Slot292.Book
{
    /// <summary>
    /// The prize state a book card of slot 292 shows when won ("prize_{n}" of the card): the numbers are those
    /// Slot270BookPopup.SetItemsState gives each prize type (coins 0, pick again 2, reward all 3).
    /// </summary>
    public enum SlotBookCardState
    {
        Win = 0,
        Pick_Again = 2,
        RewardAll = 3,
    }
}
