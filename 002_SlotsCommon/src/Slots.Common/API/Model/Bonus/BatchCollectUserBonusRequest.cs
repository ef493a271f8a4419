/*
 * Request body holding one bonus id as a string, while CollectUserBonusRequest holds the id as an
 * int.
 */
using System.Runtime.Serialization;

namespace Slots.Common.API.Model.NewBonus
{
	public class BatchCollectUserBonusRequest
	{
		[DataMember]
		public string bonusId;
	}
}
