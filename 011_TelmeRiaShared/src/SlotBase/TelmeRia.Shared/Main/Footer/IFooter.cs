/*
 * Describes the footer. Setters push in the bet, total bet, max bet and line count,
 * ControlsEnabled reports changes out to subscribers, and a free-spins panel strategy can be
 * swapped in.
 */
using System;
using TelmeRia.Shared.Slot.Footer.FreeSpin;

namespace TelmeRia.Shared.Slot.Footer
{
    public interface IFooter
    {
        event Action<bool> ControlsEnabled;
        
        Slots.Common.SlotUi.Footer.ISlotFooter SlotFooter { get; }

        void SetBet(long bet);
        bool IsCustomFreeSpinsCounter { get; }
        void SetTotalBet(long totalBet);
        void SetMaxBetValue(long maxBet);
        void SetLinesCount(long cnt);
        /// <summary>
        /// The strategy passed in is IDisposable, and nothing here decides whether the footer or
        /// the caller disposes it.
        /// </summary>
        void SetFreeSpinsPanelStrategy(IFreeSpinsPanelStrategy panelStrategy);
    }
}
