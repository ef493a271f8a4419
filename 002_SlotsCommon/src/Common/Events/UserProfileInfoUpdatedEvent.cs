/*
 * Carries updated profile info plus two flags saying whether the name or the avatar changed. Both
 * flags default to false, so callers pass only what changed. All three values are assigned only in
 * the constructor.
 */
using Slots.Common.API.Model.UserProfile;

namespace Slots.Common.Events
{
    public class UserProfileInfoUpdatedEvent
    {
        public UserProfileInfo UserProfileInfo { get; private set; }

        public bool IsNameChanged { get; private set; }

        public bool IsAvatarChanged { get; private set; }

        public UserProfileInfoUpdatedEvent(UserProfileInfo userProfileInfo, bool isNameChanged = false, bool isAvatarChanged = false)
        {
            UserProfileInfo = userProfileInfo;
            IsNameChanged = isNameChanged;
            IsAvatarChanged = isAvatarChanged;
        }
    }
}
