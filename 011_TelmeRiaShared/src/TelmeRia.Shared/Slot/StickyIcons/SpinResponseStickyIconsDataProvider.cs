using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;
using Slots.Common.API.Model.Machine.Features.StickyIconsFeature;

namespace TelmeRia.Shared.Slot.StickyIcons
{
    /// <summary>
    /// The sticky icons of the current spin response (feature STICKY_ICONS): the bet they stand for and the icons,
    /// their positions (line by line over the response's reels) turned into reel and line, as
    /// SpinResponseStickyIconsByBetDataProvider reads them per bet. No feature: no sticky icons.
    /// </summary>
    public class SpinResponseStickyIconsDataProvider<T> : IStickyIconsDataProvider
        where T : SpinResponse
    {
        private readonly IResponseProvider<T> _responseProvider;

        public SpinResponseStickyIconsDataProvider(IResponseProvider<T> responseProvider) =>
            _responseProvider = responseProvider;

        public StickyIconsModel GetData()
        {
            var response = _responseProvider.Current;
            var stickyIcons = response?.GetFeatureValues<Slots.Common.API.Model.Machine.Features.StickyIconsFeature.StickyIcons>("STICKY_ICONS")
                ?.FirstOrDefault();
            if (stickyIcons?.PositionToIconId == null)
            {
                return new StickyIconsModel(stickyIcons?.Id ?? 0, new List<IconIndex>());
            }

            var reelCount = response.ViewReels.Count;
            return new StickyIconsModel(
                stickyIcons.Id,
                stickyIcons.PositionToIconId
                    .Select(icon => new IconIndex(icon.Key % reelCount, icon.Key / reelCount, icon.Value))
                    .ToList());
        }
    }
}
