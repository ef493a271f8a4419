/*
 * Card data for a board game. Under [DataContract], DataContractSerializer serializes only the
 * members marked [DataMember], and all four properties are marked.
 */
using System.Runtime.Serialization;

namespace Slots.Common.API.Model.Machine
{
	[DataContract]
	public class BoardGameMessage
	{
		[DataMember]
		public int CardId {
			get;
			set;
		}

		[DataMember]
		public string PrizeType {
			get;
			set;
		}

		[DataMember]
		public float PrizeValue {
			get;
			set;
		}

		[DataMember]
		public float CardPrice {
			get;
			set;
		}
	}
}
