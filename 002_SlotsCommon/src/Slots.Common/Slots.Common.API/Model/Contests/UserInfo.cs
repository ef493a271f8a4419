/*
 * Contest participant: ids, first name, score value, rank, level, image indices and an optional
 * Profile with user name, avatar, country, gender, status and registration time in milliseconds.
 */
namespace Slots.Common.API.Model.Contests
{
    public class Profile
    {
        public string UserName { get; set; }
        public string AvatarImageCustom { get; set; }
        public string CountryCode { get; set; }
        public string Gender { get; set; }
        public string ProfileStatus { get; set; }
        public long? RegistrationDateInMillis { get; set; }
    }

    public class UserInfo
    {
        public string FirstName { get; set; }
        public long UserId { get; set; }
        public string UserSnId { get; set; }
        public double Value { get; set; }
        public int Rank { get; set; }
        public int SaImageIndex { get; set; }
        public string ImageIdx { get; set; }
        /// <summary>
        /// Scales Value by 0.01; a Value of 12345 gives 123.45.
        /// </summary>
        public double NormalizedValue => Value * 0.01;
        /// <summary>
        /// Null when Profile is null, otherwise the profile's custom avatar.
        /// </summary>
        public string Avatar => Profile?.AvatarImageCustom;
        public int Level { get; set; }
        public Profile Profile { get; set; }
    }
}
