/*
 * Answers progress queries by bet id and progress id over one list of progress items. When a bet
 * has no items, it falls back to a fixed default set.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276ProgressDataModel
    {
        private readonly IList<ProgressItem> _currentProgressItems;

        public Slot276ProgressDataModel(IList<ProgressItem> currentProgressItems)
        {
            _currentProgressItems = currentProgressItems;
        }

        public ProgressItem GetCurrentProgressItemByBetById(int betId, int progressId)
        {
            // Returns null when no item matches both ids. If several items match, the first one
            // wins.
            return _currentProgressItems.FirstOrDefault(item =>
                item.id == betId && item.progressId == progressId);
        }

        public IList<ProgressItem> GetProgressByBetId(int betId)
        {
            var progressItems = _currentProgressItems.Where(item => item.id == betId).ToList();
            // An empty filter result is replaced by the default list, so the returned list is
            // never empty.
            return !progressItems.IsNullOrEmpty() ? progressItems : GetDefaultProgress();
        }
        
        private static IList<ProgressItem> GetDefaultProgress()
        {
            // The default is five items with progress ids 0 to 4, each with value 1 and id left at
            // its default.
            return new List<ProgressItem>
            {
                new ProgressItem{value = 1, progressId = 0},
                new ProgressItem{value = 1, progressId = 1},
                new ProgressItem{value = 1, progressId = 2},
                new ProgressItem{value = 1, progressId = 3},
                new ProgressItem{value = 1, progressId = 4}
            };
        }
    }
}
