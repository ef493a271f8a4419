/*
 * Raw profile response. Its nullable fields can be absent.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class GetUserProfileResponse : BaseUserProfileResponse
    {
        public long UserId { get; set; }
        public string AvatarImageCustom { get; set; }
        public string Email { get; set; }
        public string ProfileStatus { get; set; }
        public string CountryCode { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// UserProfileInfo reads Birthday and RegistrationDateInMillis as millisecond offsets from
        /// ConstantsAndOverrides.UnixTime.
        /// </summary>
        public long? Birthday { get; set; }
        public long? RegistrationDateInMillis { get; set; }
        public string UserName { get; set; }
        public string SnId { get; set; }
        /// <summary>
        /// UserProfileInfo falls back to DefaultUserName when UserName is null or empty.
        /// </summary>
        public string DefaultUserName { get; set; }
        public bool? IsPrivate { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
