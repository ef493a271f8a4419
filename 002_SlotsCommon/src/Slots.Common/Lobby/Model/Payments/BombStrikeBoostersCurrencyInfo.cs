/*
 * Adds megabomb, timer-freeze and double-bomb counts to the shared bomb-strike booster payment
 * details.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class BombStrikeBoostersCurrencyInfo : BombStrikeBoosterCurrencyInfoBase
    {
        public long AmountOfMegabombs { get; set; }

        public long AmountOfTimerFreeze { get; set; }

        public long AmountOfDoubleBombs { get; set; }
    }
}
