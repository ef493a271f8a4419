/*
 * Request body with one int bonus id; the batch request uses a string id instead.
 */
using System.Runtime.Serialization;

namespace Slots.Common.API.Model.NewBonus
{
	public class CollectUserBonusRequest
	{
		[DataMember]
		public int bonusId;
	}
}
