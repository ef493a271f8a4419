/*
 * Builds the bonus requests for daily, hourly, super, mystery gift and user bonuses and for MGap.
 * Several are field-less ApiRequest instances. The user bonus and mystery gift requests add the
 * current user level taken from the game session.
 */
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Lobby.Model.Bonus;

namespace Slots.Common.Network.ApiRequests
{
	public partial class RequestFactory
	{
		public DailyBonusInfoRequest GetDailyBonusInfo(string gameType)
		{
			return new DailyBonusInfoRequest { gameTypeName = gameType };
		}

		public ApiRequest HourlyBonusInfo()
		{
			return new ApiRequest();
		}

		public ApiRequest CollectHourlyBonus()
		{
			return new ApiRequest();
		}

		public SuperBonusInfoRequest SuperBonusInfo(long userId, string bonusType)
		{
			return new SuperBonusInfoRequest
			{
				userId = userId,
				bonusType = bonusType,
			};
		}

		public ApiRequest CollectSuperBonus()
		{
			return new ApiRequest();
		}
        
		public UserBonusesRequest GetUserBonuses(long userId)
		{
			// userLevel is read from the game session at build time, not passed by the caller.
			return new UserBonusesRequest
			{
				userId = userId,
				userLevel = _gameSession.UserLevel.level,
			};
		}
        
        public MysteryGiftBonusRequest CreateMysteryGiftBonus(long userId)
        {
            return new MysteryGiftBonusRequest
            {
                userId = userId,
                userLevel = _gameSession.UserLevel.level,
            };
        }

        public SuperBonusRecoveryRequest SuperBonusRecovery(long userId)
        {
            return new SuperBonusRecoveryRequest
            {
                userId = userId,
            };
        }

		public CollectBonusRequest CollectUserBonus(long userId, long bonusId, string bonusType)
		{
			return new CollectBonusRequest
			{
				userId = userId,
				bonusId = bonusId,
				bonusType = bonusType
			};
		}

		public SpinSuperBonusRequest SpinSuperBonus(long userId, string bonusType)
		{
			return new SpinSuperBonusRequest
			{
				userId = userId,
				bonusType = bonusType
			};
		}

        public CollectDailyBonusRequest CollectDailyBonus(string gameType, int friendsCount)
        {
            // Only gameTypeName is set at first; the friend fields depend on the count below.
            var request = new CollectDailyBonusRequest
            {
                gameTypeName = gameType
            };
            // Only a positive count changes the request. For example, 3 friends sets
            // recalculateWithFriends to true and invitedFriends to 3, while 0 or a negative count
            // leaves both at their defaults.
            if (friendsCount > 0)
            {
                request.recalculateWithFriends = true;
                request.invitedFriends = friendsCount;
            }
            return request;
        }

        public CollectMGapRequest CollectMGap(long transactionId)
        {
            // Carries only the MGap transaction id being collected.
            return new CollectMGapRequest { transactionId = transactionId };
        }

        public ApiRequest CheckMGap()
        {
            return new ApiRequest();
        }
	}
}
