/*
 * Holds the joker type as a public field rather than as a property.
 */
namespace Slots.Common.API.Model.SkuData
{
	public class JokerChestSkuData
	{
		public string JokerType;
	}
}
