/*
 * Carries the result of a super bonus round as plain settable properties with no logic of its own.
 * NextGoldenWedgeIds has no initializer, so it stays null until assigned. Target and
 * ScoreAccumulation are nullable, so an unset value can be told apart from zero.
 */
using Slots.Common.API.Model.Bonus;

using System.Collections.Generic;

namespace ZALVETIA.Common.UI.Model.SuperBonus
{
    public class SuperBonusWinInfo
    {
        public long BonusId { get; set; }

        public int AmountSegmentId { get; set; }

        public int MultiplierSegmentId { get; set; }

        public long TotalWinAmount { get; set; }

        public long SuperBonusAmount { get; set; }

        public long Amount { get; set; }

        public int Multiplier { get; set; }

        public bool ShowInfoPopup { get; set; }

        public List<int> NextGoldenWedgeIds { get; set; }

        public int DiceRollOutcome { get; set; }

        public long DiceSecondsAdded { get; set; }
        public long JackpotAddition { get; set; }
        public long NextJackpotAddition { get; set; }
        public long JackpotPrize { get; set; }

        public JackpotStatus JackpotStatus { get; set; }

        public int? Target { get; set; }
        public int? ScoreAccumulation { get; set; }
    }
}
