/*
 * Describes a board by width and height together with a list of available item descriptors.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.SlotFactory
{
    public class SlotFactoryBoardInfoDto
    {
        public int Width { get; set; }
        public int Height { get; set; }

        public List<SlotFactoryItemDto> AvailableItems { get; set; }
    }
}
