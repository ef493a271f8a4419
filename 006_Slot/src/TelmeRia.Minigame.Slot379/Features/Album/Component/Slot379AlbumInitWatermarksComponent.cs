/*
 * Pushes the watermark total from the start-game response to the album button during Initialize.
 * The start-game provider must already hold a current response with watermarks by then. The value
 * is set once and is not refreshed by this component.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot379.Model;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Component
{
    public class Slot379AlbumInitWatermarksComponent : SlotComponent
    {
        private readonly Slot379AlbumButtonController _albumButtonController;
        private readonly IResponseProvider<Slot379MaasStartGameModel> _startGameResponseProvider;

        public Slot379AlbumInitWatermarksComponent(Slot379AlbumButtonController albumButtonController,
            IResponseProvider<Slot379MaasStartGameModel> startGameResponseProvider)
        {
            _albumButtonController = albumButtonController;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            _albumButtonController.SetWatermarks(_startGameResponseProvider.Current.Watermarks.WatermarksSum);
        }
    }
}
