using System;
using System.Collections.Generic;
using Slots.Common.API.Model.SocialJackpot.Model;
using Slots.Common.Machines.SocialJackpot.PoolInfo;

namespace Slots.Common.Machines.SocialJackpot.Ticker
{
	///<summary>
	/// API Model Input: SocialJackpotItemModel
	/// API Model Output: SocialJackpotTickerCounterModel
	///</summary>
	public interface ISocialJackpotTicker
	{
		/// <summary>
		/// Subscribe to get corresponding Jackpot amount update
		/// </summary>
		event Action<ISocialJackpotPrizePoolInfo> TickerUpdate;

		bool IgnoreInLobby { get; }

		void Start();

		/// <summary>
		/// Refresh jackpot pool information periodically
		/// </summary>
		void UpdatePools(IReadOnlyList<SocialJackpotItemModel> jackpots);

		/// <summary>
		/// Immediatelly process jackpot win and stay counting
		/// </summary>
		void ProcessJackpotWin(SocialJackpotWinModel jackpot);

		/// <summary>
		/// extracts currently available bets range from last updated jackpots
		/// </summary>
		/// <param name="jackpots"> list of all available jackpots</param>
		void UpdateBetRanges(IReadOnlyList<SocialJackpotItemModel> jackpots);
	}
}
