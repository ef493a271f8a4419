/*
 * Holds the start popup's play button click message, an event type that carries no data.
 */
namespace TelmeRia.Shared.Slot.BuyBonus.StartPopup
{
    public class BuyBonusStartPopupEvents
    {
        public class PlayButtonClicked { }
    }
}
