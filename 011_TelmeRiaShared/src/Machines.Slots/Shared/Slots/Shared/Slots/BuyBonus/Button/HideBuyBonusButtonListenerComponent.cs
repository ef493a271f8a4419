/*
 * Two generic listener components that react to any message of type T, ignoring its content. The
 * first hides the buy bonus button and the second shows it. Because T is a type argument, either
 * class can toggle the button for any message type.
 */
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Shared.Slot.BuyBonus.Button
{
    public class HideBuyBonusButtonListenerComponent<T> : ListenerSlotComponent, IListener<T>
        where T : class
    {
        private readonly IBuyBonusButtonVisibilityController _bonusButtonVisibilityController;

        public HideBuyBonusButtonListenerComponent(IBuyBonusButtonVisibilityController bonusButtonVisibilityController)
        {
            _bonusButtonVisibilityController = bonusButtonVisibilityController;
        }

        public void Handle(T message)
        {
            _bonusButtonVisibilityController.HideButton();
        }
    }

    public class ShowBuyBonusButtonListenerComponent<T> : ListenerSlotComponent, IListener<T>
        where T : class
    {
        private readonly IBuyBonusButtonVisibilityController _bonusButtonVisibilityController;

        public ShowBuyBonusButtonListenerComponent(IBuyBonusButtonVisibilityController bonusButtonVisibilityController)
        {
            _bonusButtonVisibilityController = bonusButtonVisibilityController;
        }

        public void Handle(T message)
        {
            _bonusButtonVisibilityController.ShowButton();
        }
    }
}
