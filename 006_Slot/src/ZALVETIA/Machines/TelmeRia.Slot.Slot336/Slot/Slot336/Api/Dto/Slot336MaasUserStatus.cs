/*
 * Wraps the user's balance in coins as a single long.
 */
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto
{
    [UsedImplicitly]
    public class Slot336MaasUserStatus
    {
        public long BalanceInCoins { get; set; }
    }
}
