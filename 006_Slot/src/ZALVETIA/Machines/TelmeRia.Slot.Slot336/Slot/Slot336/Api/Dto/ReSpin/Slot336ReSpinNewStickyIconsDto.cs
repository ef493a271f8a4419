/*
 * Lists the positions of newly sticky icons, with each position given as a string.
 */
using JetBrains.Annotations;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin
{
    [UsedImplicitly]
    public class Slot336ReSpinNewStickyIconsDto
    {
        public List<string> Positions { get; set; }
    }
}
