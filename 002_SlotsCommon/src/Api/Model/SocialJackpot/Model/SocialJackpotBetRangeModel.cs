/*
 * Immutable min/max bet pair with a validity check and an inclusive range test.
 */
namespace Slots.Common.API.Model.SocialJackpot.Model
{
    public class SocialJackpotBetRangeModel
    {
        public double MinBet { get; }
        public double MaxBet { get; }
        /// <summary>
        /// Both bounds must be positive and strictly ordered; (0, 0) and (5, 5) are invalid.
        /// </summary>
        public bool IsValid => MinBet > 0 && MaxBet > 0 && MaxBet > MinBet;

        public static readonly SocialJackpotBetRangeModel WrongRange = new SocialJackpotBetRangeModel(0, 0);

        public SocialJackpotBetRangeModel(double minBet, double maxBet)
        {
            MinBet = minBet;
            MaxBet = maxBet;
        }

        /// <summary>
        /// Does not consult IsValid, so WrongRange still accepts a bet of exactly 0.
        /// </summary>
        public bool IsInRange(double bet) => bet >= MinBet && bet <= MaxBet;
    }
}
