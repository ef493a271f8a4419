/*
 * Start-game response holding the restored game field, route, bet settings, balance and user
 * status, free spins, accumulated win, bowl milestones, pick bonus state and jackpot data. It
 * implements IMaasUserStatus. The restore milestone model begins with all three bowls already set
 * to progression objects colored Blue, Red and Green. A bowl the data never touches therefore
 * still has a colored progression with zero milestone id and total.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;
using Slots.Common.API.Model.Jackpot;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.StartGame
{
    public class Slot384MaasStartGameResponse :
        IMaasUserStatus
    {
        public GameField GameField { get; set; }

        public NextRouteModel Route { get; set; }

        public MaasBetDto Bets { get; set; }

        public MaasUserStatus UserBalance { get; set; }

        public MaasUserStatus UserStatus { get; set; }

        public FreeSpinsDto FreeSpins { get; set; }

        public Slot332AccumulatedWin AccumulatedWin { get; set; }

        public Slot384RestoreMilestoneModel Milestones { get; set; }

        public Slot384PickBonusData PickBonusData { get; set; }

        public JackpotInfoMaasDto Jackpots { get; set; }

        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }

        public TypedBetDto Bet { get; set; }
    }

    /// <summary>
    /// Unlike Slot384MilestoneModel, colors here come only from the initializers, not from setters,
    /// so a replaced progression keeps whatever Color it carries.
    /// </summary>
    public class Slot384RestoreMilestoneModel
    {
        public Slot384RestoreMilestoneBowlProgressionModel BlueBowlProgression { get; set; }
            = new Slot384RestoreMilestoneBowlProgressionModel { Color = Slot384BowlColor.Blue };

        public Slot384RestoreMilestoneBowlProgressionModel RedBowlProgression { get; set; }
            = new Slot384RestoreMilestoneBowlProgressionModel { Color = Slot384BowlColor.Red };

        public Slot384RestoreMilestoneBowlProgressionModel GreenBowlProgression { get; set; }
            = new Slot384RestoreMilestoneBowlProgressionModel { Color = Slot384BowlColor.Green };
    }

    /// <summary>
    /// Restore view of one bowl: milestone id, total and color, without the per-spin delta and
    /// flags of the spin model.
    /// </summary>
    public class Slot384RestoreMilestoneBowlProgressionModel
    {
        public int CurrentMilestoneId { get; set; }

        public int Total { get; set; }

        public Slot384BowlColor Color { get; set; }
    }
}
