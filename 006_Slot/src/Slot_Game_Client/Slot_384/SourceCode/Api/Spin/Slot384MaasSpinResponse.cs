/*
 * Defines the spin response and its bowl milestone models. The spin response carries the game
 * field, combinations, win data, bet and average bet, balance, free-spin data, milestone progress
 * and pick bonus state. Each milestone setter stamps its own bowl color onto the progression
 * object it receives. As a result, a progression assigned through the model reports its bowl color
 * regardless of the Color it arrived with.
 */
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin
{
    public class Slot384MaasSpinResponse
    {
        public WinInfo WinInfo { get; set; }

        public Shared.Maas.Api.Dto.GameField GameField { get; set; }

        public VellaTixFreeSpinWon FreeSpinWon { get; set; }

        public Shared.Maas.Api.Dto.Combinations Combinations { get; set; }

        public WinTypeModel WinType { get; set; }

        public Shared.Maas.Api.Dto.NextRouteModel Route { get; set; }

        public long Bet { get; set; }

        public long AverageBet { get; set; }

        public Shared.Maas.Api.Dto.UserStatus.MaasUserStatus UserBalance { get; set; }

        public FreeSpinsDto FreeSpins { get; set; }

        public Slot384MilestoneModel MilestonesUpdate { get; set; }

        public Slot384PickBonusData PickBonusData { get; set; }
    }

    /// <summary>
    /// Holds one progression per bowl; the color of each is set by the setter that stores it.
    /// </summary>
    public class Slot384MilestoneModel
    {
        private Slot384MilestoneBowlProgressionModel _blueBowlProgression;

        private Slot384MilestoneBowlProgressionModel _redBowlProgression;

        private Slot384MilestoneBowlProgressionModel _greenBowlProgression;

        /// <summary>
        /// Null clears the bowl. A non-null value is stored by reference and its Color is
        /// overwritten with Blue, so the caller's object changes too.
        /// </summary>
        public Slot384MilestoneBowlProgressionModel BlueBowlProgression
        {
            get => _blueBowlProgression;
            set
            {
                // The null branch is needed because the else branch writes Color on the stored
                // object, which would throw on null.
                if (value == null)
                {
                    _blueBowlProgression = null;
                }
                else
                {
                    _blueBowlProgression = value;
                    _blueBowlProgression.Color = Slot384BowlColor.Blue;
                }
            }
        }

        /// <summary>
        /// Same as the blue setter, but stamps Red.
        /// </summary>
        public Slot384MilestoneBowlProgressionModel RedBowlProgression
        {
            get => _redBowlProgression;
            set
            {
                if (value == null)
                {
                    _redBowlProgression = null;
                }
                else
                {
                    _redBowlProgression = value;
                    _redBowlProgression.Color = Slot384BowlColor.Red;
                }
            }
        }

        /// <summary>
        /// Same as the blue setter, but stamps Green.
        /// </summary>
        public Slot384MilestoneBowlProgressionModel GreenBowlProgression
        {
            get => _greenBowlProgression;
            set
            {
                if (value == null)
                {
                    _greenBowlProgression = null;
                }
                else
                {
                    _greenBowlProgression = value;
                    _greenBowlProgression.Color = Slot384BowlColor.Green;
                }
            }
        }
    }

    /// <summary>
    /// Progress of one bowl after a spin.
    /// </summary>
    public class Slot384MilestoneBowlProgressionModel
    {
        public int CurrentMilestoneId { get; set; }

        public int Delta { get; set; }

        public int Total { get; set; }

        public bool NewMilestoneReached { get; set; }

        public bool LastMilestoneReached { get; set; }

        /// <summary>
        /// Overwritten by the Slot384MilestoneModel setter whenever this object is assigned there.
        /// </summary>
        public Slot384BowlColor Color { get; set; }

        public bool Awarded { get; set; }
    }
}
