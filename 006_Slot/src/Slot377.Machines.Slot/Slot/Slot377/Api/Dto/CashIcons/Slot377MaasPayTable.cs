/*
 * Holds the scatter pay table sent by the server: a list of icon ids, each paired with its
 * multiplier.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot377.Api.Dto.CashIcons
{
    public class Slot377MaasPayTable
    {
        public List<Slot377MaasPayTableItem> ScatIcons { get; set; }
    }

    public class Slot377MaasPayTableItem
    {
        public int IconId;
        public int Multiplier;
    }
}
