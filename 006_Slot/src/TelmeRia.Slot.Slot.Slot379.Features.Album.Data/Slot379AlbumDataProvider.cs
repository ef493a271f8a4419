/*
 * Wraps the slot service's album calls and keeps the player's watermark count in step with the
 * latest game responses. Reading WatermarksCount prefers the current spin response and falls back
 * to the start-game response. After a pick, the returned availableWatermarks is written back into
 * whichever of those responses holds a sum, so later reads see the total left after the pick.
 */
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model;
using TelmeRia.Slot.Slot.Slot379.Model;
using TelmeRia.Slot.Slot.Slot379.Services;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Data
{
    public class Slot379AlbumDataProvider : ISlot379AlbumDataProvider
    {
        private readonly ISlot379Service _slotService;
        private readonly IResponseProvider<Slot379MaasSpinModel> _maasSpinResponseProvider;
        private readonly IResponseProvider<Slot379MaasStartGameModel> _maasStartGameResponseProvider;

        /// <summary>
        /// Holds the last value read or written, but the getter always recomputes it from the
        /// responses before returning it.
        /// </summary>
        private int _watermarksCount;

        public int WatermarksCount
        {
            get { return GetWatermarks(); }
            set { SetWatermarks(value); }
        }

        public Slot379AlbumDataProvider(ISlot379Service slotService, IResponseProvider<Slot379MaasSpinModel> maasSpinResponseProvider, IResponseProvider<Slot379MaasStartGameModel> maasStartGameResponseProvider)
        {
            _slotService = slotService;
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
        }

        private void SetWatermarks(int value)
        {
            // Only the first response that already carries a sum is updated; if neither has one,
            // only the cached field changes.
            if (_maasSpinResponseProvider.Current?.Watermarks?.WatermarksSum != null)
            {
                _maasSpinResponseProvider.Current.Watermarks.WatermarksSum = value;
            }
            else if (_maasStartGameResponseProvider.Current?.Watermarks?.WatermarksSum != null)
            {
                _maasStartGameResponseProvider.Current.Watermarks.WatermarksSum = value;
            }

            _watermarksCount = value;
        }

        private int GetWatermarks()
        {
            // The fallback dereferences the start-game response without null checks, so it must
            // carry watermarks whenever the spin response has no sum.
            _watermarksCount = _maasSpinResponseProvider.Current?.Watermarks?.WatermarksSum
                               ?? _maasStartGameResponseProvider.Current.Watermarks.WatermarksSum;

            return _watermarksCount;
        }

        public Task<Slot379AlbumResponse> AlbumGetAsync()
        {
            return _slotService.AlbumGetAsync();
        }

        public async Task<Slot379AlbumPickResponse> AlbumPickAsync(int index, int page)
        {
            var response = await _slotService.AlbumPickAsync(index, page);

            // Assigning through the property runs SetWatermarks, so the stored responses reflect
            // the watermarks left after this pick.
            WatermarksCount = response.albumRewards.availableWatermarks;

            return response;
        }
    }
}
