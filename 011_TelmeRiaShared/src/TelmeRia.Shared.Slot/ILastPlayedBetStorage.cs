/*
 * Exposes the last played long bet, checks a given bet against it, and resets it.
 */
namespace TelmeRia.Shared.Slot
{
    public interface ILastPlayedBetStorage
    {
        long LastPlayedBet { get; }

        bool IsLastPlayedBet(long bet);

        void Reset();
    }
}
