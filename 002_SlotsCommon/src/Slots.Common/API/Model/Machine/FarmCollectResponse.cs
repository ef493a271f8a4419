/*
 * Collect response for the farm game, adding a card message and the currency balances.
 * FarmCardMessage is also used by the two farm card lists in BookPage. Its ComplexPrice holds
 * Currency entries, and its nested CardPrizeMessages repeat the card id, prize type and prize
 * value.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine
{
	public class FarmCollectResponse : CollectResponse
	{
		public FarmCardMessage CardMessage {
			get;
			set;
		}

		public List<Currency> CurrencyBalance {
			get; set;
		}
	}

	public class FarmCardMessage
	{
		public int CardId {
			get;
			set;
		}

		public string PrizeType {
			get;
			set;
		}

		public float PrizeValue {
			get;
			set;
		}

		public float CardProgress {
			get;
			set;
		}

		public float CardPrice {
			get;
			set;
		}

		public List<Currency> ComplexPrice {
			get;
			set;
		}

		public List<CardPrizeMessage> CardPrizeMessages {
			get;
			set;
		}
	}

	public class CardPrizeMessage
	{
		public int CardId {
			get;
			set;
		}

		public string PrizeType {
			get;
			set;
		}

		public float PrizeValue {
			get;
			set;
		}
	}
}
