/*
 * Starting free spins popup with an OnOpened event, a TransformModel, a count setter, and default
 * and additional-spins states.
 */
using Monosyne.Models;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start
{
    public interface IStartFreeSpinsPopup
    {
        event Action OnOpened;
        TransformModel PopupTransformModel { get; }

        void SetFreeSpinsCount(int count);
        void ShowDefaultState();
        void ShowAdditionalFreeSpinsState();
    }
}
