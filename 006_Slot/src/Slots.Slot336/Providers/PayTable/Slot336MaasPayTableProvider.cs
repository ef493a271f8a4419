/*
 * Builds pay table entries from the scatter icons alone, one item per icon in the order given.
 * Each item keeps the icon id, takes a name from the template and has a single prize equal to the
 * icon's value. For example, icon 7 with value 50 becomes id 7, name "SCAT_7" and prizes [50]. An
 * empty ScatIcons list gives an empty table.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot336.Providers.PayTable
{
    public class Slot336MaasPayTableProvider : ISlot336MaasPayTableProvider
    {
        private const string ScatTemplate = "SCAT_{0}";
        
        public List<PaytableItem> GetPayTableItems(Slot336MaasPayTable payTableModel)
        {
            var payTable = new List<PaytableItem>();
            foreach (var scatIcon in payTableModel.ScatIcons)
            {
                payTable.Add(new PaytableItem()
                {
                    id = scatIcon.IconId,
                    name = string.Format(ScatTemplate, scatIcon.IconId),
                    prizes = new List<int>() { scatIcon.Value }
                });
            }
            
            return payTable;
        }
    }
}
