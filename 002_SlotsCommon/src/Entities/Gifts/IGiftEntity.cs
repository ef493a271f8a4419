/*
 * Describes a received gift with its id, sender, value, a settable state flag set and an avatar
 * URI for a given size.
 */
using System;
using Monosyne;

namespace Slots.Common.Entities.Gifts
{
    public interface IGiftEntity : IEquatable<IGiftEntity>, IComparable<IGiftEntity>
    {
        long Id { get; }
        string SenderId { get; }
        string Name { get; }
        GiftState State { get; set; }
        double Value { get; }
        bool IsAppliedByUser { get; }

        string GetAvatarUri(Size size);
    }
}
