namespace TelmeRia.Shared.Maas.Model
{
    // Present when the machine's max bet is dynamic: the max bet it had before.
    public class DynamicMaxBetModel
    {
        public long OriginalMaxBet { get; set; }
    }
}
