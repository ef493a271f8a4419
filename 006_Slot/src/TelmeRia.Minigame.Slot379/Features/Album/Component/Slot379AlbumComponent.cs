/*
 * Slot component that connects the album button to the popup controller. Subscribe calls the base
 * first, starts the button's own listening, then routes OpenAlbumButtonClicked to the popup
 * controller's handler. Unsubscribe undoes the same steps in reverse order and calls the base
 * last.
 */
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Component
{
    public class Slot379AlbumComponent : SlotComponent
    {
        private readonly Slot379AlbumButtonController _albumButtonController;
        private readonly Slot379AlbumOpenPopupController _albumOpenPopupController;

        public Slot379AlbumComponent(Slot379AlbumButtonController albumButtonController,
            Slot379AlbumOpenPopupController albumOpenPopupController)
        {
            _albumButtonController = albumButtonController;
            _albumOpenPopupController = albumOpenPopupController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _albumButtonController.SubscribeOpenBookButtonClicked();
            _albumButtonController.OpenAlbumButtonClicked += _albumOpenPopupController.OnAlbumButtonClicked;
        }

        public override void Unsubscribe()
        {
            _albumButtonController.UnsubscribeOpenBookButtonClicked();
            // Removing by method group works because delegate equality compares target and method,
            // so the handler added in Subscribe is the one removed.
            _albumButtonController.OpenAlbumButtonClicked -= _albumOpenPopupController.OnAlbumButtonClicked;
            base.Unsubscribe();
        }
    }
}
