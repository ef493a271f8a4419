/*
 * Exposes clicks of a named slot-scene button as the OpenBookButtonClicked event. The button is
 * looked up by id on the first Subscribe or Unsubscribe call, so the scene must exist by then.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Shared.Slot.Book
{
    public class BookButtonController
    {
        private readonly Lazy<AbstractButtonNode> _bookButton;

        public event Action OpenBookButtonClicked;

        public BookButtonController(ISlotSceneProvider slotSceneProvider, string buttonName)
        {
            _bookButton =
                new Lazy<AbstractButtonNode>(() =>
                    slotSceneProvider.SlotScene.FindById<AbstractButtonNode>(buttonName));
        }

        private void OnBookButtonClicked()
        {
            // Does nothing when no handler is attached.
            OpenBookButtonClicked?.Invoke();
        }

        public void SubscribeOpenBookButtonClicked()
        {
            _bookButton.Value.Clicked += OnBookButtonClicked;
        }

        public void UnsubscribeOpenBookButtonClicked()
        {
            _bookButton.Value.Clicked -= OnBookButtonClicked;
        }
    }
}
