/*
 * Groups the candidate prizes used to fill the lock-it-link strip with the single prize that is
 * actually won.
 */
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot245.LockItLink
{
    public class Slot245LockItLinkModel
    {
        public IList<Slot245LockItLinkItemModel> Prizes { get; }
        public Slot245LockItLinkItemModel WonPrize { get; }

        public Slot245LockItLinkModel(IList<Slot245LockItLinkItemModel> prizes, Slot245LockItLinkItemModel wonPrize)
        {
            Prizes = prizes;
            WonPrize = wonPrize;
        }

        /// <summary>
        /// Placeholder with no candidates and a won prize of id -1, amount 0 and multiplier -1.
        /// </summary>
        public static readonly Slot245LockItLinkModel Empty = new Slot245LockItLinkModel(new List<Slot245LockItLinkItemModel>(), new Slot245LockItLinkItemModel(-1, 0, new MultiplierItem() { Id = -1, Multiplier = -1 }));
    }
}
