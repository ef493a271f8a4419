/*
 * Immutable board snapshot: its level, its items and an absolute UTC end time fixed at
 * construction.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.SlotFactory
{
    public class SlotFactoryBoardStateDto
    {
        public int BoardLevel { get; }
        public DateTime EndTime { get; }
        public IReadOnlyList<SlotFactoryBoardItemDto> BoardItems { get; }
        
        public SlotFactoryBoardStateDto(long remainingMillis, SlotFactoryBoardItemDto[] boardItems, int boardLevel)
        {
            BoardLevel = boardLevel;
            // Turns the relative countdown into an absolute time, e.g. 60000 ms becomes now plus
            // one minute.
            EndTime = DateTime.UtcNow.AddMilliseconds(remainingMillis);
            // A null array becomes empty, so BoardItems is never null.
            BoardItems = boardItems ?? Array.Empty<SlotFactoryBoardItemDto>();
        }
    }
}
