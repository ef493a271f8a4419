/*
 * Holds the data the popup's Init needs: item lists keyed by page id, currency amounts, the
 * starting page and the tutorial flag.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    public class Slot185FarmMarketPopupInfo
    {
        public Dictionary<int, List<SlotStoreItemInfo>> PageItems;
        public List<FarmCurrencyInfo> Currencies;
        public int CurrentPageId;
        public bool IsTutorialActive;
    }
}
