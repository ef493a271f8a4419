namespace TelmeRia.Slot.Slot.Slot370.Configs
{
    /// <summary>
    /// The prize types of the wheel's sectors, as the server names them (Slot370WheelPrize.PrizeType).
    /// </summary>
    public class Slot370WheelSectorType
    {
        public const string COINS = "COINS";
        public const string MULTIPLIER = "MULTIPLIER";
        public const string FREE_SPINS = "FREE_SPINS";
        public const string WILDS = "WILDS";
        public const string JACKPOT_WHEEL = "JACKPOT_WHEEL";
    }
}
