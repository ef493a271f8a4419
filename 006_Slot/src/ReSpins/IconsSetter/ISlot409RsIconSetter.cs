/*
 * Internal contract for placing empty icons during re-spins, either across the whole set or at a
 * single IconIndex.
 */
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter
{
    internal interface ISlot409RsIconSetter
    {
        void SetEmptyReSpinsIcons();

        void SetEmptyIconByPosition(IconIndex iconIndex);
    }
}
