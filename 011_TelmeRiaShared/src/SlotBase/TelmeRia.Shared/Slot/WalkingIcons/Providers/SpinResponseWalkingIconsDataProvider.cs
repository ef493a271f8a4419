/*
 * Finds the walking icons in the spin response that is current when GetData is called. They are
 * the positions on its view reels whose icon id is one of the slot's wild icon ids.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.WalkingIcons
{
    /// <summary>The walking icons are the wild icons that the spin response shows on the reels.</summary>
    public class SpinResponseWalkingIconsDataProvider : IWalkingIconsDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<int> _iconIds;

        public SpinResponseWalkingIconsDataProvider(IResponseProvider<SpinResponse> responseProvider, IGraphicsSlotParams slotParams)
        {
            _responseProvider = responseProvider;
            // The wild icon ids are copied into a list once, at construction, while the response
            // is read on every GetData call.
            _iconIds = slotParams.WildIcons.Select(i => i.IconIndex).ToList();
        }

        public IList<IconIndex> GetData()
        {
            return _responseProvider.Current.ViewReels.Find(_iconIds);
        }
    }
}
