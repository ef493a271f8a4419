/*
 * Exposes the win amount as a read-only long.
 */
namespace TelmeRia.Shared.Maas.Model
{
    public interface IWinAmountResponse
    {
        long WinAmount { get; }
    }
}
