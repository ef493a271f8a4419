/*
 * Supplies walking icon positions from the current view reels: every cell holding one of the
 * configured icon ids, kept only where its line index is 0.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WalkingIcons;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot343.WalkingIcons
{
    public class Slot343SpinResponseWalkingIconsDataProvider : IWalkingIconsDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<int> _iconIds;

        public Slot343SpinResponseWalkingIconsDataProvider(IResponseProvider<SpinResponse> responseProvider, IList<int> iconIds)
        {
            _responseProvider = responseProvider;
            _iconIds = iconIds;
        }

        public IList<IconIndex> GetData()
        {
            return _responseProvider.Current.ViewReels.Find(_iconIds).Where(i => i.Line == 0).ToList();
        }
    }
}
