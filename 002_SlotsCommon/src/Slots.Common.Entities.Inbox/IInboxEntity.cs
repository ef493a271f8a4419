/*
 * Base inbox item contract: identity, sender, name, value, a settable state and an avatar URI for
 * a given Size. Items are equatable and comparable with each other. InboxItemState is a flags enum
 * whose values each carry a Value string.
 */
using System;
using Monosyne;

namespace Slots.Common.Entities.Inbox
{
    [Flags]
    public enum InboxItemState
    {
        [Monosyne.Ext.Value("up4")] None = 0,
        [Monosyne.Ext.Value("up")] CanCollect = 1 << 0,
        [Monosyne.Ext.Value("up2")] CanGiftBack = 1 << 1,
        /// <summary>
        /// The combined value is 1 | 2 = 3, so a check for CanCollect or for CanGiftBack alone is
        /// also true for it.
        /// </summary>
        [Monosyne.Ext.Value("up3")] CanCollectAndGiftBack = CanCollect | CanGiftBack
    }


    public interface INewExtraPicksInboxEntity : IInboxEntity
    {
        API.Model.Bonus.NewBonusDto.NewExtraPickBonusDto BonusDto { get; }
    }

    public interface IInboxEntity : IEquatable<IInboxEntity>, IComparable<IInboxEntity>
    {
        long InboxId { get; }
        string SenderId { get; }
        string Name { get; }
        InboxItemState State { get; set; }
        double Value { get; }
        bool IsAppliedByUser { get; }

        string GetAvatarUri(Size size);
    }
}
