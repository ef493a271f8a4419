using Monosyne.Ext;

namespace Slots.Common.API.Model.Machine
{
	public enum PrizeType
	{
		COIN = 0,
		JACKPOT = 1,
		FREE_SPIN = 2,
		POINTER = 3,
		MULTIPLIER = 4
	}
	public enum RandomFeatureType
	{
		EMPTY = 0,
		RESPIN = 1,
		RANDOM_MULTIPLIER_PLUS_RANDOM_WILD = 2,
		CASH_PAY = 3,
		ADD_TO_PROGRESSIVE = 4,
		RANDOM = 5,
		FINISH_PROGRESSIVE = 6,
		FREE_SPINS = 7,
		JACKPOT = 8,
		MULTIPLIER = 9,
		// slot 205's jackpot bug: the newer name of JACKPOT (its wheel feature's jackpot prizes, which its jackpot component pays)
		Super = JACKPOT,
		// slot 180's random features (wheel, post bonus, free spins, goblin, well); the numbers are guesses
		wheel = 11,
		post_bonus = 12,
		Free = 13,
		Goblin = 14,
		Well = 15
	}
	public enum BonusPrizeType
	{
		ADDITIONAL_PICKS,
		ADDITIONAL_PICKS_WITH_MULTIPLIER,
		AVG_BET_MULTIPLIER,
		BONUS_PRIZE_SWAPPER,
		BONUS_PROGRESS,
		COINS,
		COINS_MULTIPLIER,
		COMPLEX_JACKPOT,
		EMPTY_BONUS,
		EMPTY_JACKPOT,
		FREE_SPINS,
		FREE_SPINS_NUMBER_BOOST,
		ACCUMULATED_FREE_SPINS,
		JACKPOT,
		JACKPOT_WITH_TOTAL_BET,
		MULTIPLIER_INCREASE,
		PRIZE_POOL_MULTIPLIER,
		PROGRESSIVE,
		SOCIAL_JACKPOT,
		WIN_BONUS,
		RESPINS,
		WIN_BONUS_WITH_AMOUNT,
		BingoPack,
		Multipliers,
		// a bonus prize paying a win (slot 190's bonus reels); the value is a guess
		Bonus,
		// slot 236's scatter bonus: a prize of a number of wilds (they fly in from the wilds counter); the value is a guess
		WINDOW_FW
    }
	public enum RateStatus
	{
		[Value("DONT_NEED_TO_SHOW")]
		DontNeedToShow = 0,
		[Value("NEED_TO_SHOW")]
		NeedToShow = 1,
		[Value("UNDEFINED")]
		Undefined = 2,
		[Value("ALREADY_RATED")]
		ALREADY_RATED = 3,
		// no rate status (a level reward that asks for no rating); the number is a guess
		None = 4
	}
	public enum WheelFeatureMode
	{
		DEFAULT = 0,
		FREE_SPIN = 1,
		REGULAR_SPIN = 2
	}

	public enum AnticipationMode
	{
		STANDARD,
		LONG,
		NUDGING,
		CustomRandom
	}
}
