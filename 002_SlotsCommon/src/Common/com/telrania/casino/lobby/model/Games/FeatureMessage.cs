/*
 * Feature message using public fields rather than properties: trigger id and type, win type and an
 * untyped values list.
 */
using FluorineFx.Mapping;
using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Games
{
	[RpcObject("com.telrania.casino.videoslots.messages.feature.FeatureMessage")]
	public class FeatureMessage
	{
		public int triggerId;
		public string triggerType;
		public int winType;
		public List<object> values;
	}
}
