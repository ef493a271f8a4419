/*
 * Maps a Slot336 pay table model, reused here by Slot390, into a list of PaytableItem entries from
 * the common machine model.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot390.Providers.Paytable
{
    public interface ISlot390MaasPayTableProvider
    {
        List<PaytableItem> GetPayTableItems(Slot336MaasPayTable payTableModel);
    }
}
