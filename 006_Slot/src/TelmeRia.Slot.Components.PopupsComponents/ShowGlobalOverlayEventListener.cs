using Slots.Common;
using TelmeRia.Slot.Events;
using ZALVETIA.Common.UserInterface.Overlay;

namespace TelmeRia.Slot.Components.PopupsComponents
{
    /// <summary>
    /// Answers ShowGlobalOverlayEvent (Utils.ShowGlobalOverlay, the slot market components) with the global overlay lock,
    /// which stays until the sender disposes the event's Overlay.
    /// </summary>
    public class ShowGlobalOverlayEventListener : IListener<ShowGlobalOverlayEvent>
    {
        private readonly ILoadingOverlayController _overlayController;

        public ShowGlobalOverlayEventListener(IEventAggregator eventAggregator, ILoadingOverlayController overlayController)
        {
            _overlayController = overlayController;
            eventAggregator.AddListener(this);
        }

        public void Handle(ShowGlobalOverlayEvent message)
        {
            message.Overlay = _overlayController.ShowGlobalOverlay();
        }
    }
}
