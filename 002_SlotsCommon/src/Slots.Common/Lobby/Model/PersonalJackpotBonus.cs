/*
 * Immutable pair of a bonus id and its SKU data, set only through the constructor.
 */
using Slots.Common.API.Model.Common;

namespace Slots.Common.Lobby.Model
{
	public class PersonalJackpotBonus
	{
		public int Id { get; }
		public SkuData SkuData { get; }

		public PersonalJackpotBonus(int id, SkuData skuData)
		{
			Id = id;
			SkuData = skuData;
		}
	}
}
