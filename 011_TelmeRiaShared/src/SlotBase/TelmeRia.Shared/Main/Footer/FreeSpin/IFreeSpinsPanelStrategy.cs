/*
 * Describes a free-spins panel. It is given the slot footer, switched on or off, fed counter
 * updates, and released through IDisposable.
 */
using System;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Shared.Slot.Footer.FreeSpin
{
    public interface IFreeSpinsPanelStrategy : IDisposable
    {
        void SetSlotFooter(ISlotFooter slotFooter);
        void EnableFreeSpins(bool enable);
        /// <summary>
        /// When the call goes through this interface, the default multiplier of 1 comes from this
        /// declaration, whatever default an implementation declares.
        /// </summary>
        void UpdateFreeSpinsCounter(int counter, long totalFreeSpins, int increasingFreeSpinMultiplier = 1);
    }
}
