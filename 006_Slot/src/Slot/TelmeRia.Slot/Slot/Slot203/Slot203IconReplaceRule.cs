using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.SlotCommon.Slot203;

namespace TelmeRia.Slot.Slot.Slot203
{
    /// <summary>
    /// The gifts' wilds of slot 203 (and the slots built on it): every icon of a gift's icons (the config's
    /// GiftsProgressiveIconsIds, as Slot203Helper.GetWildIconIndex reads them) is a wild carrying that gift; once the
    /// free spin is shown it turns into its gift's first icon.
    /// </summary>
    internal class Slot203IconReplaceRule : IIconReplaceRule
    {
        private readonly Slot203Config _config;

        public Slot203IconReplaceRule(Slot203Config config)
        {
            _config = config;
        }

        public bool IsRandomWildIcon(int iconId)
        {
            return GetGiftIcons(iconId) != null;
        }

        public int GetReplacedWildIcon(int iconId)
        {
            var giftIcons = GetGiftIcons(iconId);
            return giftIcons != null ? giftIcons[0] : iconId;
        }

        private IList<int> GetGiftIcons(int iconId)
        {
            return _config.FreeSpins.GiftsProgressiveIconsIds.FirstOrDefault(x => x.Contains(iconId));
        }
    }
}
