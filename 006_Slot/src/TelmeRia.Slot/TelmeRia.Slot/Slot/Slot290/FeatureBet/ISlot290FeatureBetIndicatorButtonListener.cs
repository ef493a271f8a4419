/*
 * Exposes a Pressed event plus calls to start and stop listening to the button.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot290.FeatureBet
{
    public interface ISlot290FeatureBetIndicatorButtonListener
    {
        event System.Action Pressed;

        void ListenButton();
        void StopListenButton();
    }
}
