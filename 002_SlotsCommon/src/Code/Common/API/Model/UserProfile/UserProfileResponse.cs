/*
 * Profile data that GetProfileResponse wraps, along with the stats entry shape. It also holds
 * UpdateUserProfileInfo, which turns a collection of error fields into a success flag.
 */
using System.Collections.Generic;
using Slots.Common.Authentication.SocialNetwork;

namespace Slots.Common.API.Model.UserProfile
{
	public class UserProfileResponse
	{
		public int userId;
		public long? userSnId;

		public string userName;
		public string defaultUserName;
		public long? registrationDateInMillis;
		public int? gameFriendsCount;
		public bool? isPrivate;

		public string avatarImageCustom;
		public string profileStatus;
		public string countryCode;

		public Gender gender;
		public long? birthday;

		/// <summary>
		/// Typed as object, so consumers must convert it themselves before reading per-field
		/// values.
		/// </summary>
		public object statistics; //UserProfileStatsData[]
		public string imageIdx;

	}

	public class UserProfileStatsData
	{
		public float? Value { get; set; }
		public string FieldName { get; set; }
	}

	public class GetProfileResponse : BaseUserProfileResponse
	{
		public UserProfileResponse data;
	}

	public class UpdateUserProfileInfo
	{
		public readonly bool IsSucces;
		public readonly ICollection<UserProfileErrorField> ErrorFields;

		public UpdateUserProfileInfo(ICollection<UserProfileErrorField> errorFields)
		{
			// Success means only that the error collection is empty. A null collection throws
			// here, so callers pass an empty collection to report success.
			IsSucces = errorFields.Count == 0;
			ErrorFields = errorFields;
		}
	}
}
