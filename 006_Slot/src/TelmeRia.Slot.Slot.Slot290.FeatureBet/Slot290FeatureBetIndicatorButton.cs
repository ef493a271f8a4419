/*
 * Wraps the scene's indicator ButtonNode and re-raises its clicks as the Pressed event. Through
 * Lazy, the node is looked up by its configured name only on the first ListenButton or
 * StopListenButton call, so the scene need not exist at construction.
 */
using System;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot290.Config.FeatureBet;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot290.FeatureBet
{
    public class Slot290FeatureBetIndicatorButton : ISlot290FeatureBetIndicatorButtonListener
    {
        private readonly Lazy<ButtonNode> _indicatorButton;
        private bool _subscribed;

        public event System.Action Pressed;

        public Slot290FeatureBetIndicatorButton(ISlotSceneProvider slotSceneProvider, ISlot290IndicatorButtonConfig buttonConfig)
        {
            _indicatorButton = new Lazy<ButtonNode>(() => slotSceneProvider.SlotScene.FindById<ButtonNode>(buttonConfig.IndicatorButtonNodeName));
        }

        public void ListenButton()
        {
            // The flag stops repeated ListenButton calls from attaching the click handler more
            // than once.
            if (_subscribed == false)
            {
                _indicatorButton.Value.Clicked += ButtonPressed;
            }

            _subscribed = true;
        }

        public void StopListenButton()
        {
            _indicatorButton.Value.Clicked -= ButtonPressed;
            _subscribed = false;
        }

        private void ButtonPressed()
        {
            Pressed?.Invoke();
        }
    }
}
