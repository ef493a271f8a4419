namespace TelmeRia.Slot.Slot.Slot270.Book
{
    /// <summary>
    /// The prize state a book card shows when won ("prize_{n}" of the card): the numbers are those
    /// Slot270BookPopup.SetItemsState gives each prize type (coins 0, free spins 1, pick again 2).
    /// </summary>
    public enum CardStates
    {
        Selected = 0,
        Freespin = 1,
        PickAgain = 2,
    }
}
