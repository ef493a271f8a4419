using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot309.WalkingIcons
{
    /// <summary>
    /// The tall sticky wilds that a completed by-bet progress puts on the reels: one wild at the top of each reel that
    /// holds a dynamic icon of the answer (the reels the progress filled).
    /// </summary>
    public class Slot309ManualWalkingIconsDataProvider : IWalkingIconsDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot309DynamicToIconIndexConverter _converter;
        private readonly IGraphicsSlotParams _slotParams;

        public Slot309ManualWalkingIconsDataProvider(IResponseProvider<SpinResponse> responseProvider,
            Slot309DynamicToIconIndexConverter converter, IGraphicsSlotParams slotParams)
        {
            _responseProvider = responseProvider;
            _converter = converter;
            _slotParams = slotParams;
        }

        public IList<IconIndex> GetData()
        {
            var wildIcon = _slotParams.WildIcons.First().IconIndex;

            return _converter.ConvertIntoIcons(_responseProvider.Current.GetDynamicIcons())
                .Select(i => i.Reel)
                .Distinct()
                .Select(reel => new IconIndex(reel, 0, wildIcon, true))
                .ToList();
        }
    }
}
