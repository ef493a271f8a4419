/*
 * Pairs a farm currency type, fixed at construction, with a quantity that can be changed later.
 */
using TelmeRia.Shared.Slot.SlotMarket;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    public class FarmCurrencyInfo
    {
        public FarmCurrencyInfo(FarmCurrencyType type, int quantity)
        {
            Type = type;
            Quantity = quantity;
        }

        public FarmCurrencyType Type { get; }

        public int Quantity { get; set; }
    }
}
