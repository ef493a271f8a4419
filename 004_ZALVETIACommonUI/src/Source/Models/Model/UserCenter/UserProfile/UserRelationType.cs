/*
 * Relations between users, each paired with an upper-case snake_case Value string. They cover
 * friend, pending and declined states, no relation, limited, and disabled add and unfriend
 * options.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.Model.UserCenter.UserProfile
{
    public enum UserRelationType
    {
        [Value("NONE")]
        None,
        [Value("FRIEND")]
        Friend,
        [Value("DECLINED_FRIEND")]
        DeclinedFriend,
        [Value("PENDING_FRIEND")]
        PendingFriend,
        [Value("NO_RELATION")]
        NoRelation,
        [Value("ADD_ME_DISABLED")]
        AddMeDisabled,
        [Value("UNFRIEND_DISABLED")]
        UnFriendDisabled,
        [Value("LIMITED")]
        Limited
    }
}
