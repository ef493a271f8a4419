/*
 * Exposes a re-spins count as a read-only int.
 */
namespace TelmeRia.Shared.Providers.ReSpins
{
    public interface IReSpinsCountProvider
    {
        int ReSpinsCount { get; }
    }
}
