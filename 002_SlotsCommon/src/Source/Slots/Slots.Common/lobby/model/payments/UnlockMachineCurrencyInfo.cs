/*
 * Currency info naming the machine to unlock and its game subtype id.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class UnlockMachineCurrencyInfo : CurrencyInfoBase
    {
        public string machineName { get; set; }        
        public int gameSubTypeId { get; set; }        
    }
}
