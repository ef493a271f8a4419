/*
 * Builds pay-table entries from the scatter icons: each icon becomes one PaytableItem that keeps
 * the icon id, gets a formatted name and has the icon's value as its only prize.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.CashIcons;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot376.Providers.StartGame;

public class Slot376PayTableProvider : ISlot376PayTableProvider
{
    /// <summary>
    /// An icon id of 7 gives the name "SCAT_7".
    /// </summary>
    private const string ScatTemplate = "SCAT_{0}";

    public List<PaytableItem> GetPayTableItems(Slot376PayTableDto payTableModel)
    {
        var paytable = new List<PaytableItem>();

        // Entries keep the icon order, and no icons yields an empty pay table.
        foreach (var bonusItem in payTableModel.ScatIcons)
        {
            paytable.Add(new PaytableItem
            {
                id = bonusItem.IconId,
                name = string.Format(ScatTemplate, bonusItem.IconId),
                prizes = new List<int>{bonusItem.Value}
            });
        }
        
        return paytable;
    }
}
