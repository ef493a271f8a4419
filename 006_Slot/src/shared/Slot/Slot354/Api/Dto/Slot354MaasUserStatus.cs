/*
 * Holds only the user's coin balance; the respin response uses it as UserBalance.
 */
namespace TelmeRia.Slot.Slot.Slot354.Api.Dto
{
    public class Slot354MaasUserStatus
    {
        public long BalanceInCoins { get; set; }
    }
}
