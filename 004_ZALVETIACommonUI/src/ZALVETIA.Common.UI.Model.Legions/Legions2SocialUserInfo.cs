/*
 * Immutable social profile fields for a Legions user: avatar id, default avatar, credential value
 * and name.
 */
namespace ZALVETIA.Common.UI.Model.Legions
{
	public class Legions2SocialUserInfo
	{
		public string AvatarId { get; }
		public string DefaultAvatar { get; }
		public string CredentialValue { get; }
		public string Name { get; }

		public Legions2SocialUserInfo(string avatarId, string defaultAvatar, string credentialValue, string name)
		{
			AvatarId = avatarId;
			DefaultAvatar = defaultAvatar;
			CredentialValue = credentialValue;
			Name = name;
		}
	}
}
