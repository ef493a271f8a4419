/*
 * List of icon-id and value entries, received as ScatIcons in the start-game response.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.CashIcon {
    public class Slot409PayTable {
        public List<Slot409PayTableItem> ScatIcons { get; set; }
    }
}
