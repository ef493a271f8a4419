/*
 * Holds the user's current pick as a string, which can be read and updated by pick item id.
 */
namespace TelmeRia.Slot.Slot.Slot377.Providers.PickBonus
{
    public interface ISlot377UserCurrentPickProvider
    {
        public string GetUserCurrentPick();
        public void UpdateUserCurrentPick(string pickItemId);
    }
}
