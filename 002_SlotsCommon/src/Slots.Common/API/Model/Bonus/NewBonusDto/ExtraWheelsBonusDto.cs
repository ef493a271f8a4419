/*
 * Extends InboxBonusDto with a pick amount and a GameWithNewExtraPicksType game type.
 */
using Slots.Common.API.Model.DragonRun;

namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class ExtraWheelsBonusDto : InboxBonusDto
    {
        public int PickAmount { get; set; }
        public GameWithNewExtraPicksType GameType { get; set; }
    }
}
