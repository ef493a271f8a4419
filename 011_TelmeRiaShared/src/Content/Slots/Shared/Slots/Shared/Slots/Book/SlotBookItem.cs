/*
 * Card entry with an id, a type string and a numeric value, all set once in the constructor.
 */
namespace TelmeRia.Shared.Slot.Book
{
    public class SlotBookItem
    {
        public int CardId { get; }
        public string CardType { get; }
        public double CardValue { get; }

        public SlotBookItem(int cardId, string cardType, double cardValue)
        {
            CardId = cardId;
            CardType = cardType;
            CardValue = cardValue;
        }
    }
}
