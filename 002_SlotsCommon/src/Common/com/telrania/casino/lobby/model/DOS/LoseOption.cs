/*
 * Lose option nested in DosBetResponse: a lose type, a reward value string and a coin reward; it
 * also derives from BaseResponse.
 */
using FluorineFx.Mapping;
using Slots.Common.Network;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.DOS
{
	[RpcObject("com.telrania.casino.features.implementation.doubleorsomething.DosLoseOption")]
	public class LoseOption : BaseResponse
	{
		public string loseType { get; set; }

		public string rewardValue { get; set; }

		public double coinsReward { get; set; }
	}
}
