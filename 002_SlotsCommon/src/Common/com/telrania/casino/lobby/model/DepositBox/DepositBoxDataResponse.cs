/*
 * Deposit box reply: first-time and purchased flags, the user's box data, a spin count and a list
 * of tooltip values as doubles.
 */
using System.Collections.Generic;
using FluorineFx.Mapping;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.DepositBox
{
    [RpcObject("com.telrania.casino.messages.response.depositbox.DepositBoxResultMessage")]
	public class DepositBoxDataResponse : BaseResponse
	{
		public bool firstTime { get; set; }

		public DepositBoxData depositBoxUserData { get; set; }
	
		public bool purchased { get; set; }

		public int spinCount { get; set; }

		public List<double> toolTips { get; set; }
	}
}
