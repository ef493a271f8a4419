/*
 * Turns the game's spin model into the core spin response, copying reels, wins, bet, free-spin and
 * respin state. ConvertObject builds a fresh response and hands it to Map. Map assigns every
 * listed field on the target and rebuilds its feature list, so a reused target keeps no earlier
 * features. A communal jackpot message is added only when the model carries a social jackpot.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot390.Model;
using Slots.Common.API.Model.Machine;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;

namespace TelmeRia.Slot.Slot.Slot390.Providers
{
	public class Slot390MaasSpinResponseProvider : IProvider<Slot390MaasSpinModel, TelmeRia.Core.ReelNetAPI.SpinResponse>
	{
		public TelmeRia.Core.ReelNetAPI.SpinResponse ConvertObject(Slot390MaasSpinModel obj)
		{
			var response = new TelmeRia.Core.ReelNetAPI.SpinResponse();
			Map(obj, response);
			return response;
		}

		public void Map(Slot390MaasSpinModel source, TelmeRia.Core.ReelNetAPI.SpinResponse target)
		{
			target.AsyncFlows = new AsyncFlowModel
			{
				LevelExperience = true,
				ExtraWin = false
			};
			target.ViewReels = source.ViewReels;
			target.WinType = source.WinType;
			target.WinLines = source.WinLines;
			target.WinAmount = source.WinAmount;
			target.Bet = new Bet { Value = source.Bet };
			target.Features = new List<FeatureMessage>();
			
			target.CurrentFreeSpins = source.CurrentFreeSpinCount;
			target.TotalFreeSpins = source.TotalFreeSpinCount;
			target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
			// IsBegin needs active free spins plus either matching counters or newly awarded
			// spins: current 10 of total 10 gives true, current 7 of 10 with 3 new gives true, and
			// current 7 of 10 with none new gives false.
			target.FreeSpins = new FreeSpin
			{
				Count = source.CurrentFreeSpinCount,
				IsBegin = source.IsAnyFreeSpins && 
				          (source.CurrentFreeSpinCount == source.TotalFreeSpinCount ||
				           source.NewFreeSpinCount > 0),
			};
			target.IsScatter = source.NewFreeSpinCount > 0;
			
			target.ReSpinCount = source.ReSpinCount;
			target.ReSpinModeId = source.RespinMode;
			
			if (source.SocialJackpot != null)
			{
				var jackpot = new SocialJackpotFeatureItem
				{
					JackpotWin = (double) source.SocialJackpot.JackpotWin,
				};

				target.Features.Add(new FeatureMessage
				{
					TriggerType = nameof(FeatureMessageType.COMMUNAL_JACKPOT_FEATURE),
					Values = new List<object> {jackpot}
				});
			}
		}
	}
}
