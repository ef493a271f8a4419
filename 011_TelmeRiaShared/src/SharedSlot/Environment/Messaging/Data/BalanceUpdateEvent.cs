namespace TelmeRia.Shared.SharedSlot.Environment.Messaging.Data
{
    /// <summary>The messaging server's balance update of the user: the balance in coins after it.</summary>
    public class BalanceUpdateEvent
    {
        public long BalanceInCoins { get; set; }

        public BalanceUpdateEvent()
        {
        }

        public BalanceUpdateEvent(long balanceInCoins)
        {
            BalanceInCoins = balanceInCoins;
        }
    }
}
