/*
 * Wraps the pay-table items carried under ScatIcons in the start-game response.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.CashIcons
{
    public class Slot376PayTableDto
    {
        public List<Slot376PayTableItemDto> ScatIcons { get; set; }
    }
}
