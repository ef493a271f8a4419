/*
 * Response for a bonus-game level. It extends SpinGameResponse, so assigning its userStatus also
 * publishes the user-status message. The generic subclass adds a typed list of prize messages and
 * a lookup over that list.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine
{
	public class BonusLevelResponse : SpinGameResponse
	{
		public int bonusFinishType {
			get;
			set;
		}

		public int multiplayer {
			get;
			set;
		}

		public double levelAmount {
			get;
			set;
		}

		public string bonusState {
			get;
			set;
		}

		public double amount {
			get;
			set;
		}

		public int bonusMaxLevel {
			get;
			set;
		}

		public List<int> values {
			get;
			set;
		}

		public int jackpot {
			get;
			set;
		}

		public List<Icon> zIcons {
			get;
			set;
		}

		public double totalWin {
			get;
			set;
		}

		public List<int> userChoices
		{
			get;
			set;
		}

		public int winningSet {
			get;
			set;
		}

		public List<List<int>> savedDataByLevels
		{
			get;
			set;
		}

		public int userSelection
		{
			get;
			set;
		}

		public Dictionary<string, object> additionalValues {
			get;
			set;
		}

		public List<int> additionalIcons {
			get;
			set;
		}

		public long totalbet {
			get;
			set;
		}

		public List<long> icons {
			get;
			set;
		}

		public int failsCount {
			get;
			set;
		}

		public int finalPick {
			get;
			set;
		}

		public int finalMultiplier {
			get;
			set;
		}

		public int bonusRound {
			get;
			set;
		}

		public double bonusWinSum {
			get;
			set;
		}

		public double[] bonusGamePrizes {
			get;
			set;
		}

		public double averageBet {
			get;
			set;
		}

		public bool bonusGameCompleted {
			get;
			set;
		}
	}

	/// <summary>
	/// TBonusPrizeMessage is constrained to IBonusPrizeMessage, so the list can be filtered down to
	/// narrower message types.
	/// </summary>
	public class BonusLevelResponse<TBonusPrizeMessage> : BonusLevelResponse
		where TBonusPrizeMessage : IBonusPrizeMessage
	{
		public IList<TBonusPrizeMessage> bonusPrizeMessages {
			get;
			set;
		}

		/// <summary>
		/// Same lookup as the generic overload, with T fixed to TBonusPrizeMessage.
		/// </summary>
		public TBonusPrizeMessage GetPrizeMessage(System.Func<TBonusPrizeMessage, bool> predicate)
		{
			return GetPrizeMessage<TBonusPrizeMessage>(predicate);
		}

		/// <summary>
		/// Filters bonusPrizeMessages to the elements of type T with OfType, which also drops null
		/// elements, then returns the first element that satisfies predicate. Returns default(T)
		/// when the list is null or nothing matches. A null predicate throws only when the list is
		/// non-null.
		/// </summary>
		public T GetPrizeMessage<T>(System.Func<T, bool> predicate) where T : TBonusPrizeMessage
		{
			return bonusPrizeMessages == null ? default(T) : System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<T>(bonusPrizeMessages), predicate);
		}
	}
}
