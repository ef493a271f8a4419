/*
 * Inner wheel wedge holding a multiplier; its White and Gold flags are read from the inherited
 * Type.
 */
namespace Slots.Common.API.Model.Bonus
{
	public class SuperBonusInnerWheelDto : SuperBonusWheelDto
	{
		public double Multiplier { get; set; }
		public bool IsWhiteMultiplier => Type == SuperBonusWheelType.White;
		public bool IsGoldenMultiplier => Type == SuperBonusWheelType.Gold;
	}
}
