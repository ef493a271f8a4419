/*
 * Exposes the balance in coins as a read-only long.
 */
namespace TelmeRia.Shared.Maas.Model
{
    public interface IUserBalanceResponse
    {
        long BalanceInCoins { get; }
    }
}
