using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace Slots.Common.Machines.LastBet
{
	public interface ILastBetManager
	{
		/// <summary>
		/// Latest feature you play so this cache could have different machine ids
		/// It might be only in cache if machine instance isn't yet started
		/// </summary>
		MachineBetCache MachineBetCache { get; }

		LastBetInfo GetLastBetInfo(StartGameResponse startGame,
		                           IList<GameFeatureModel> availableBets);
	}
}
