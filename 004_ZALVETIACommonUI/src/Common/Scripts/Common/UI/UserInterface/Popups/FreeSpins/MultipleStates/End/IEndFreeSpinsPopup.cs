/*
 * Ending free spins popup with its root exposed as a GameComponent, an OnOpened event, spin count
 * and win amount setters, win and lose states, and a bool-returning back handler.
 */
using Monosyne.Components;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End
{
    public interface IEndFreeSpinsPopup
    {
        GameComponent RootAsGameComponent { get; }
        event Action OnOpened;
        void SetFreeSpinCount(int count);
        void SetWinAmount(double amount);
        void ShowWinState();
        void ShowLoseState();

        bool OnNavigateBack();
    }
}
