/*
 * Immutable pairing of dropped board items with a list of iteration records, both stored exactly
 * as passed to the constructor, with no null check.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.SlotFactory
{
    public class SlotFactoryDroppedItemDto
    {
        public IReadOnlyList<SlotFactoryBoardItemDto> DroppedItems { get; }
        public IReadOnlyList<SlotFactoryIterationDto> Iterations { get; }

        public SlotFactoryDroppedItemDto(IReadOnlyList<SlotFactoryBoardItemDto> droppedItems,
            IReadOnlyList<SlotFactoryIterationDto> iterations)
        {
            DroppedItems = droppedItems;
            Iterations = iterations;
        }
    }

}
