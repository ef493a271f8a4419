/*
 * Finds the progress-by-bet entry that matches the current bet and converts bar sizes to and from
 * their index in the allowed list.
 */
namespace TelmeRia.Slot.Slot.Slot343.Progress
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Shared.Slot.Progress;

    public class Slot343ProgressBarSizeCalculator : IProgressBarSizeCalculator
    {
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IProgressByBetDataProvider _dataProvider;

        public Slot343ProgressBarSizeCalculator(IBetManagerProvider betManagerProvider, IProgressByBetDataProvider dataProvider)
        {
            _betManagerProvider = betManagerProvider;
            _dataProvider = dataProvider;
        }
        
        /// <summary>
        /// A new list is built on each access; order matters because CalculateSize returns
        /// positions in it.
        /// </summary>
        protected virtual List<int> Size => new() { 7, 10, 15 };

        /// <summary>
        /// Passes through a supported size and turns any other size into 0, e.g. 10 gives 10 and 12
        /// gives 0.
        /// </summary>
        public int GetSize(int size)
        {
            if (!Size.Contains(size))
            {
                return 0;
            }

            return size;
        }

        public int CalculateSize()
        {
            var item = ProgressByBetItemModel();
            // Returns the index of the entry's size, e.g. 15 gives 2. With no entry, the size is
            // 0, which is not in the list, so the result is -1.
            return Size.IndexOf(item?.Size ?? 0);
        }

        public ProgressByBetItemModel ProgressByBetItemModel()
        {
            var model = _dataProvider.GetData();
            var betValue = _betManagerProvider.BetManager.GetBetValue(_betManagerProvider.BetManager.BetId);
            // Uses the first item whose BetValue equals the current bet value; returns null if
            // none matches.
            var item = model.Items.
                FirstOrDefault(d => d.BetValue == betValue);
            return item;
        }
    }
}
