/*
 * Gathers three data sources behind one class: per-reel progress by bet, sticky icons by bet, and
 * a single sticky icon set used for free spins. Each getter returns its source's GetData result
 * unchanged, so null handling is left to callers, as the free-spins path in the controller shows.
 */
using TelmeRia.Shared.Slot.Progress.PerReel;
using TelmeRia.Shared.Slot.StickyIcons;
using Slots.Common.API.Model.Machine.Features.StickyIconsFeature;

namespace TelmeRia.Slot.Slot.Slot321.FeatureBet
{
    public class Slot321ProgressiveByBetDataProvider
    {
        private readonly IPerReelProgressByBetDataProvider _progressByBetDataProvider;
        private readonly IStickyIconsByBetDataProvider _stickyIconsByBetDataProvider;
        private readonly IStickyIconsDataProvider _stickyIconsDataProvider;

        public Slot321ProgressiveByBetDataProvider(IPerReelProgressByBetDataProvider progressByBetDataProvider,
            IStickyIconsByBetDataProvider stickyIconsByBetDataProvider,
            IStickyIconsDataProvider stickyIconsDataProvider)
        {
            _progressByBetDataProvider = progressByBetDataProvider;
            _stickyIconsByBetDataProvider = stickyIconsByBetDataProvider;
            _stickyIconsDataProvider = stickyIconsDataProvider;
        }

        public PerReelProgressByBetModel GetProgressData()
        {
            return _progressByBetDataProvider.GetData();
        }
        
        public StickyIconsByBetModel GetStickyIconsData()
        {
            return _stickyIconsByBetDataProvider.GetData();
        }
        
        /// <summary>
        /// Free-spins data is one model rather than a per-bet collection; the controller turns it
        /// into a single repository item.
        /// </summary>
        public StickyIconsModel GetFreeSpinsStickyIconsData()
        {
            return _stickyIconsDataProvider.GetData();
        }
    }
}
