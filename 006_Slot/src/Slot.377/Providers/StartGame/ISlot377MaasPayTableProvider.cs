/*
 * Turns the slot 377 pay table model into a list of common paytable items.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.CashIcons;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot377.Providers.StartGame
{
    public interface ISlot377MaasPayTableProvider
    {
        List<PaytableItem> GetPayTableItems(Slot377MaasPayTable payTableModel);
    }
}
