/*
 * Icon settings for Slot315, holding an icon order list that stays empty unless loaded.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot315.Config
{
    public class Slot315IconsConfig
    {
        public List<int> IconsOrderList { get; set; } = new List<int>();
    }
}
