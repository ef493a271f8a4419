/*
 * Coordinates wheel rotation across idle, base-game and free-spins modes. It offers awaitable
 * base, free-spins and sector-change steps, a RotationFinished event, and hooks for free-spins
 * start and restore.
 */
using System;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot263.Wheel
{
    public interface ISlot263WheelsManager
    {
        event Action RotationFinished;
        void Initialize();
        void StartIdleRotating();
        void StartFreeSpinsRotating();
        void StartBaseGameRotating();
        Task RotateBaseAsync();
        Task RotateFreeSpinsAsync();
        Task ShowSectorChangeAsync();
        void HideRotationAnimation();
        void OnFreeSpinsStart();
        void OnFreeSpinsRestore();
    }
}
