/*
 * Public-field pair of an icon id and its position.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Games
{
	[RpcObject("com.telrania.casino.videoslots.messages.feature.GrowingIconInfo")]
	public class GrowingIconInfo
	{
		public int iconId;
		public int iconPosition;
	}
}
