/*
 * Inbox extra pick bonus holding a pick count, an ActiveTo time and an ExtraPicksGameType, which
 * ExtraPickBonusDto lacks.
 */
using System;
using ZALVETIA.Common.MemoryBoardGame;

namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class NewExtraPickBonusDto : InboxBonusDto
    {
        public int PickAmount { get; set; }
        public DateTime ActiveTo { get; set; }
        public ExtraPicksGameType GameType { get; set; }
    }
}
