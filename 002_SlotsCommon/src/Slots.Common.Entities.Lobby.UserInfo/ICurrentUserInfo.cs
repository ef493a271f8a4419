/*
 * The current user's name, daily bonus counter and multiplier, a settable time until the next
 * daily bonus, and a lookup of a UserFeature by type.
 */
using Slots.Common.API.Model.UserInfo;

namespace Slots.Common.Entities.Lobby.UserInfo
{
    public interface ICurrentUserInfo
    {
        string FirstName { get; }
        string LastName { get; }
        int DailyBonusCounter { get; }
        int DailyBonusMultiplier { get; }
        long TimeTillNextDailyBonus { get; set; }

        UserFeature GetFeature(API.Model.UserInfo.UserInfo.UserFeatureType featureType);
    }
}
