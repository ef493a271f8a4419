using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;

namespace TelmeRia.Shared.Slot.StickyIcons
{
    /// <summary>
    /// The sticky icons per bet from the current spin response (feature STICKY_ICONS_BY_BET): for each bet value the
    /// icons that stand, their positions (line by line over the response's reels) turned into reel and line.
    /// </summary>
    public class SpinResponseStickyIconsByBetDataProvider<T> : IStickyIconsByBetDataProvider
        where T : SpinResponse
    {
        private readonly IResponseProvider<T> _responseProvider;

        public SpinResponseStickyIconsByBetDataProvider(IResponseProvider<T> responseProvider) =>
            _responseProvider = responseProvider;

        public StickyIconsByBetModel GetData()
        {
            var response = _responseProvider.Current;
            var reelCount = response.ViewReels.Count;
            return new StickyIconsByBetModel(
                response
                    .GetStickyIconsByBetFeature()
                    .Select(stickyIcons => new StickyIconsByBetItemModel(
                        stickyIcons.Id,
                        stickyIcons.PositionToIconId
                            .Select(icon => new IconIndex(icon.Key % reelCount, icon.Key / reelCount, icon.Value))
                            .ToList()))
                    .ToList());
        }
    }
}
