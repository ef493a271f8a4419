/*
 * Start slot popup: Init with an animation name and a closable flag, an OnOpened event, a
 * transform model, and a back-navigation handler that returns a bool.
 */
using System;
using Monosyne.Models;

namespace ZALVETIA.Common.UI.UserInterface.Popups.StartSlot
{
    public interface IStartSlotPopup
    {
        event Action OnOpened;
        TransformModel PopupTransformModel { get; }

        void Init(string animName, bool isPossibleClose);

        bool OnNavigateBack();
    }
}
