using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Models;

namespace TelmeRia.Slot.Slot.Slot261.SpinProgress
{
    /// <summary>
    /// The spin progress of one bet: its progress value and the icons that stick on the reels for it.
    /// </summary>
    public class Slot261SpinProgressItemModel : BetItemModel
    {
        public Slot261SpinProgressItemModel(double betValue, int progressValue, IList<IconIndex> stickyIndexes) : base(betValue)
        {
            ProgressValue = progressValue;
            StickyIndexes = stickyIndexes;
        }

        public int ProgressValue { get; }

        public IList<IconIndex> StickyIndexes { get; }
    }
}
