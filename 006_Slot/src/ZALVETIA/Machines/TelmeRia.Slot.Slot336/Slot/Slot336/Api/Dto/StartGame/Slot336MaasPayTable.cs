/*
 * Holds the scatter icon pay table as a list of icon id and value rows.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame
{
    [UsedImplicitly]
    public class Slot336MaasPayTable
    {
        public List<Slot336MaasPayTableItem> ScatIcons { get; set; }
    }
}
