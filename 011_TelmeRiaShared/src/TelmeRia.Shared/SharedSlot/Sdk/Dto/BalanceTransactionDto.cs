namespace TelmeRia.Shared.SharedSlot.Sdk.Dto
{
    /// <summary>A balance transaction the machine has sent: the win it adds to the balance and the kind of win.</summary>
    public class BalanceTransactionDto
    {
        public string balanceWinDelta { get; set; }

        public WinTypeDto winType { get; set; }

        public class WinTypeDto
        {
            public string type { get; set; }
        }
    }
}
