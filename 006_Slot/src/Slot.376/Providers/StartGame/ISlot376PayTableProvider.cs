/*
 * Turns the slot 376 pay table dto into a list of common paytable items.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.CashIcons;

namespace TelmeRia.Slot.Slot.Slot376.Providers.StartGame
{
    public interface ISlot376PayTableProvider
    {
        List<PaytableItem> GetPayTableItems(Slot376PayTableDto payTableModel);
    }
}
