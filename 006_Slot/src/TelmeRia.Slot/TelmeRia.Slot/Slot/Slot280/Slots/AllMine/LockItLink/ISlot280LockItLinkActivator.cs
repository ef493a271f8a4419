/*
 * Declares activate and deactivate calls plus an asynchronous recovery.
 */
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.LockItLink
{
    internal interface ISlot280LockItLinkActivator
    {
        void Activate();
        void Deactivate();
        Task RecoveryAsync();
    }
}
