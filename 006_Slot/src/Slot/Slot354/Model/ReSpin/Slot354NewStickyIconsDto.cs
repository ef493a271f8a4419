/*
 * Carries the new sticky icon positions as a list of strings.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public class Slot354NewStickyIconsDto
    {
        public List<string> Positions { get; set; }
    }
}
