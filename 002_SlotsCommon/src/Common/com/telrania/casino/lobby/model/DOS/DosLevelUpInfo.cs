/*
 * Level-up payload for DOS replies, pairing level rewards with the user's status; both
 * DOSCollectResponse and DosBetResponse carry it.
 */
using FluorineFx.Mapping;
using Slots.Common.Plugin.Model;
using Slots.Common.Lobby.Model.UserInfo;
using Slots.Common.API.Model.UserInfo;

namespace Slots.Common.Lobby.Model.DOS
{
	[RpcObject("com.telrania.casino.messages.response.doubleorsomething.DosLevelUpInfo")]
	public class DosLevelUpInfo
	{
		public LevelRewards levelRewards { get; set; }
		public UserStatus userStatus { get; set; }
	}
}
