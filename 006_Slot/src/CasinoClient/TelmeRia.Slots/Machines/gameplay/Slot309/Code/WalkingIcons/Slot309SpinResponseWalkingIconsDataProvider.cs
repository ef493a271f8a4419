/*
 * Supplies walking icon positions from the current spin response, taken from the cells of its view
 * reels that match the icon ids given to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WalkingIcons;

namespace TelmeRia.Slot.Slot.Slot309.WalkingIcons
{
    public class Slot309SpinResponseWalkingIconsDataProvider : IWalkingIconsDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<int> _iconIds;

        public Slot309SpinResponseWalkingIconsDataProvider(IResponseProvider<SpinResponse> responseProvider,
            IList<int> iconIds)
        {
            _responseProvider = responseProvider;
            _iconIds = iconIds;
        }

        /// <summary>
        /// Only matches whose Line is 0 are returned, so a matching icon in any other row is left
        /// out.
        /// </summary>
        public IList<IconIndex> GetData()
        {
            // Иконки прилетают вне зависимости от количества строк на экране
            return _responseProvider.Current.ViewReels.Find(_iconIds).Where(i => i.Line == 0).ToList();
        }
    }
}
