/*
 * Immutable pick description set only through its constructor: an integer position, a typed
 * direction and a typed bowl color. Slot384PickItem, by contrast, holds its color as a string.
 */
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384PickItemDto
    {
        public int Position { get; }

        public Slot384PickDirection Direction { get; }

        public Slot384BowlColor Color { get; }

        public Slot384PickItemDto(int position, Slot384PickDirection direction, Slot384BowlColor color)
        {
            Position = position;
            Direction = direction;
            Color = color;
        }
    }
}
