/*
 * Supplies the bar lengths 10, 15 and 20 to the inherited Slot343 size calculation logic.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Slot.Slot.Slot343.Progress;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public class Slot376ProgressBarSizeCalculator : Slot343ProgressBarSizeCalculator
    {
        /// <summary>
        /// These values match the keys of Slot376ProgressComponent.Size, which maps them to bar
        /// indexes 0 to 2. A new list is built on every read.
        /// </summary>
        protected override List<int> Size => new()
        {
            10,
            15,
            20,
        };

        public Slot376ProgressBarSizeCalculator(IBetManagerProvider betManagerProvider, IProgressByBetDataProvider dataProvider)
            : base(betManagerProvider, dataProvider)
        {
        }
    }
}
