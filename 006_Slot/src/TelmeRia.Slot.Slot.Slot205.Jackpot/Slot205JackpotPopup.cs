/*
 * Jackpot popup with several states. It cannot be closed by touch and closes itself after
 * Slot205JackpotHelper.AutoClosePopupDelay, read as milliseconds.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot205.Jackpot
{
    public class Slot205JackpotPopup : AutoCloseInnerJackpotPopupWithMultipleStates
    {
        protected override TimeSpan AutoCloseTime => TimeSpan.FromMilliseconds(Slot205JackpotHelper.AutoClosePopupDelay);
        protected override bool IsCloseByTouch => false;
        
        public Slot205JackpotPopup(ContainerNode node) : base(node)
        {
        }
    }
}
