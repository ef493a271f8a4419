/*
 * Wraps the editable profile fields in an entity object.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class UpdateUserProfileRequest
    {
        public UpdateUserProfileRequestInfo entity { get; set; }
    }

    public class UpdateUserProfileRequestInfo
    {
        public string userName;
        /// <summary>
        /// The nullable isPrivate and birthday fields can hold null instead of a value.
        /// </summary>
        public bool? isPrivate;
        public string avatarImageCustom;
        public string profileStatus;
        public string countryCode;
        public string gender;
        public long? birthday;
        public string firstName;
        public string lastName;
    }
}
