/*
 * Bet item carrying an int Value and an int Size beside the bet value from BetItemModel.
 */
using TelmeRia.Shared.Slot.Models;

namespace TelmeRia.Shared.Slot.Progress
{
    public class ProgressByBetItemModel : BetItemModel
    {
        public int Value { get; }
        public int Size { get; }

        public ProgressByBetItemModel(double betValue, int value, int size) : base(betValue)
        {
            Value = value;
            Size = size;
        }
    }
}
