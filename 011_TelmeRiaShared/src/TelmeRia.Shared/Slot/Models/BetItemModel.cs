namespace TelmeRia.Shared.Slot.Models
{
    // Something the slot keeps per bet value.
    public abstract class BetItemModel
    {
        public double BetValue { get; }

        protected BetItemModel(double betValue)
        {
            BetValue = betValue;
        }

        public bool BetEquals(double betValue) => BetValue.Equals(betValue);
    }
}
