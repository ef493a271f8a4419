/*
 * Turns each scatter icon of a Slot377MaasPayTable into a PaytableItem, keeping input order, and
 * returns them as one list; an empty ScatIcons gives an empty list.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.CashIcons;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot377.Providers.StartGame
{
    public class Slot377MaasPayTableProvider : ISlot377MaasPayTableProvider
    {
        private const string ScatTemplate = "SCAT_{0}";

        public List<PaytableItem> GetPayTableItems(Slot377MaasPayTable payTableModel)
        {
            List<PaytableItem> payTableItems = new List<PaytableItem>();

            foreach (Slot377MaasPayTableItem item in payTableModel.ScatIcons)
            {
                // Each entry's id is the icon id, its name is the template filled with that id
                // (icon 7 gives SCAT_7), and its prizes hold only the multiplier.
                payTableItems.Add(new PaytableItem()
                {
                    id = item.IconId,
                    name = string.Format(ScatTemplate, item.IconId),
                    prizes = new List<int>
                    {
                        item.Multiplier
                    }
                });
            }

            return payTableItems;
        }
    }
}
