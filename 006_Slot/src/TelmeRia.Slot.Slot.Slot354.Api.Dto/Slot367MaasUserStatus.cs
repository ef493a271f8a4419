/*
 * Holds only the user's coin balance as a long.
 */
namespace TelmeRia.Slot.Slot.Slot354.Api.Dto
{
    public class Slot367MaasUserStatus
    {
        public long BalanceInCoins { get; set; }
    }
}
