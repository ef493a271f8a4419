/*
 * Wraps the scene button with id "indicator" and re-raises its clicks as its own Clicked event.
 * Components can listen to Clicked once, while the handler on the underlying button is attached
 * and detached as the game state changes.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Indicator
{
    public class Slot311ProgressiveIndicatorButton
    {
        public event Action Clicked;

        /// <summary>
        /// The button is looked up on first use by Subscribe or Unsubscribe, so the slot scene must
        /// be available by then.
        /// </summary>
        private readonly Lazy<ButtonNode> _indicatorButtonLazy;
        private bool _subscribed;

        public Slot311ProgressiveIndicatorButton(ISlotSceneProvider slotSceneProvider)
        {
            _indicatorButtonLazy = new Lazy<ButtonNode>(() =>
                slotSceneProvider.SlotScene.FindById<ButtonNode>("indicator"));
        }

        /// <summary>
        /// The flag keeps repeated calls from attaching OnButtonClicked more than once.
        /// </summary>
        public void Subscribe()
        {
            if (!_subscribed)
                _indicatorButtonLazy.Value.Clicked += OnButtonClicked;

            _subscribed = true;
        }

        public void Unsubscribe()
        {
            _indicatorButtonLazy.Value.Clicked -= OnButtonClicked;
            _subscribed = false;
        }

        private void OnButtonClicked()
        {
            Clicked?.Invoke();
        }
    }
}
