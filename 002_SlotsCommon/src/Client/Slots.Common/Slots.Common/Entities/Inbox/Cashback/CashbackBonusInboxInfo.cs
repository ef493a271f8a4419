/*
 * Immutable cashback bonus data copied from a coins bonus DTO at construction. The DTO's bonus id
 * becomes Id and its coin amount becomes Value, while the name is optional and stays null when
 * omitted.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Slots.Common.API.Model.Cashback;

namespace Slots.Common.Entities.Inbox.Cashback
{
    public class CashbackBonusInboxInfo : ICashbackBonusInboxInfo
    {
        public long Id { get; }
        public int BonusTypeId { get; }
        public long Value { get; }
        public string MessageTemplate { get; }
        public string ImageUrl { get; }
        public string Name { get; }
        public CashbackType CashbackType { get; }

        /// <summary>
        /// The DTO must be non-null, since every field is read from it.
        /// </summary>
        public CashbackBonusInboxInfo(CashbackType cashbackType, CoinsInboxBonusDto bonusDto, string name = null)
        {
            CashbackType = cashbackType;
            Id = bonusDto.BonusId;
            BonusTypeId = bonusDto.BonusTypeId;
            Value = bonusDto.CoinsAmout;
            MessageTemplate = bonusDto.MessageTemplate;
            ImageUrl = bonusDto.ImageUrl;
            Name = name;
        }
    }
}
