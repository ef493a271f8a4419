/*
 * Builds a client-side profile view from a raw profile response and level info. Both are optional;
 * a null argument leaves the matching fields at their defaults. The constructor stores the friend
 * count first and then fills fields from the profile and the level. Derived properties compute the
 * first name, last name, short name and country name on each read. GetCopy copies every stored
 * field into a new instance without going back through the raw responses.
 */
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Config;
using Slots.Common.Helpers;
using Slots.Common.Infra;
using System;
using Monosyne.Ext;

namespace Slots.Common.API.Model.UserProfile
{
    public class UserProfileInfo
    {
        private string _email;

        public int PsnFriendsNumber { get; private set; }
        public int Level { get; private set; }

        public long UserId { get; private set; }

        public string UserSnId { get; private set; }
        public string UserName;

        /// <summary>
        /// FirstName always returns the full UserName and LastName is always empty; the server's
        /// own name parts are kept in RawFirstName and RawLastName.
        /// </summary>
        public string FirstName { get { return UserName; } }
        public string LastName { get { return string.Empty; } }
        public string RawFirstName;
        public string RawLastName;

        /// <summary>
        /// Computed from UserName on every read, so it tracks later changes to UserName.
        /// </summary>
        public string ShortName { get => UserProfileNamesSplitter.GetShortUserName(UserName); }

        public bool IsPrivate;
        public string AvatarId;
        public string ProfileStatus;
        public string CountryCode;

        public SocialGender Gender;

        public DateTime? DateOfBirth;

        public string Email { get => _email; set => _email = value; }

        public DateTime? RegistrationDate { get; private set; }

        public UserProfileInfo(int friendsNumber, GetUserProfileResponse profile = null, UserLevelInfoResponse levelInfoResponse = null)
        {
            PsnFriendsNumber = friendsNumber;

            // The two populate steps touch separate fields, so their order does not affect the
            // result.
            PopulateFromProfileData(profile);
            PopulateFromLevelInfo(levelInfoResponse);
        }

        private void PopulateFromLevelInfo(UserLevelInfoResponse levelInfoResponse)
        {
            if (levelInfoResponse == null) return;

            Level = levelInfoResponse.Level;
        }

        private void PopulateFromProfileData(GetUserProfileResponse profile)
        {
            // A null profile leaves every profile field at its default, for example an empty
            // UserName and a null Email.
            if (profile == null) return;

            CountryCode = profile.CountryCode;

            // Null status and SnId become empty strings, and a null IsPrivate becomes false.
            ProfileStatus = profile.ProfileStatus ?? string.Empty;
            IsPrivate = profile.IsPrivate ?? false;
            UserId = profile.UserId;
            UserSnId = profile.SnId ?? string.Empty;

            // An empty or null UserName falls back to DefaultUserName, which may itself be null.
            UserName = string.IsNullOrEmpty(profile.UserName) ? profile.DefaultUserName : profile.UserName;
            RawFirstName = profile.FirstName;
            RawLastName = profile.LastName;

            AvatarId = profile.AvatarImageCustom;
            Email = profile.Email;

            // Gender stays at its default when the string is empty; otherwise ParseValuedEnum gets
            // SocialGender.None as the fallback.
            if (!string.IsNullOrEmpty(profile.Gender))
                Gender = profile.Gender.ParseValuedEnum(SocialGender.None);

            if (profile.Birthday != null)
                DateOfBirth = ConstantsAndOverrides.UnixTime.AddMilliseconds(profile.Birthday.Value);

            if (profile.RegistrationDateInMillis != null)
                RegistrationDate = ConstantsAndOverrides.UnixTime.AddMilliseconds(profile.RegistrationDateInMillis.Value);
        }

        public UserProfileInfo GetCopy()
        {
            // The constructor receives no profile or level, so both populate steps return early
            // and the initializer sets every field directly.
            return new UserProfileInfo(PsnFriendsNumber)
            {
                Level = Level,
                UserSnId = UserSnId,
                UserId = UserId,
                RegistrationDate = RegistrationDate,
                UserName = UserName,
                RawFirstName = RawFirstName,
                RawLastName = RawLastName,
                IsPrivate = IsPrivate,
                AvatarId = AvatarId,
                ProfileStatus = ProfileStatus,
                CountryCode = CountryCode,
                Gender = Gender,
                DateOfBirth = DateOfBirth,
                _email = Email
            };
        }

        public string CountryName
        {
            get
            {
                CountryEntity country;
                // Returns the label of the matching entry in CountryList.Countries, or an empty
                // string when the code is empty or not found.
                if (!string.IsNullOrEmpty(CountryCode) && CountryList.Countries.TryGetValue(CountryCode, out country))
                    return country.Label;

                return string.Empty;
            }
        }
    }
}
