/*
 * Outer wheel wedge holding coins and a dice flag; its White and Gold flags are read from the
 * inherited Type.
 */
namespace Slots.Common.API.Model.Bonus
{
	public class SuperBonusOuterWheelDto : SuperBonusWheelDto
	{
		public long Coins { get; set; }
		public bool IsWhiteSegment => Type == SuperBonusWheelType.White;
		public bool IsGoldenSegment => Type == SuperBonusWheelType.Gold;
		public bool HasDice { get; set; }
	}
}
