/*
 * Animates between two long values, reporting each value through a callback, with a sync and an
 * async start, a skip call and a Done event.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot
{
    using System;
    using System.Threading.Tasks;

    public interface IJackpotCountingAnimation
    {
        event Action Done;

        void Start(long from, long to, Action<long> onValueChange);

        Task StartAsync(long from, long to, Action<long> onValueChange);

        void Skip();
    }
}
