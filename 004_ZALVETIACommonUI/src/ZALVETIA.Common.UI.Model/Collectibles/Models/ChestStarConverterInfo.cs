/*
 * Immutable result of a chest star conversion. It records the star balance before and after, the
 * multipliers applied, and options that default to 0 or false when the caller leaves them out.
 */
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.Model.Collectibles.Models
{
	public class ChestStarConverterInfo
	{
		public int StarBalanceOld { get; }
		public int StarBalanceNew { get; }
		public int FirstConversionPrice { get; }
		public bool AbilityToConvert { get; }
		public bool ConversionFirstTime { get; }
		public int StarConverterChestType { get; }
		public bool IsConversionChest { get; }
		public int AvailabilityThreshold { get; }
		/// <summary>
		/// The dictionary is stored as passed, not copied. It maps ints to ints, and the shown code
		/// does not say what the keys and values mean.
		/// </summary>
		public Dictionary<int, int> AppliedMultipliers { get; }

		/// <summary>
		/// Only the two balances and the multiplier map are required. Every other value falls back
		/// to 0 or false.
		/// </summary>
		public ChestStarConverterInfo(int starBalanceOld, int starBalanceNew, Dictionary<int, int> appliedMultipliers, int availabilityThreshold = 0,
			int firstConversionPrice = 0, bool abilityToConvert = false, bool conversionFirstTime = false,
			int starConverterChestType = 0,
			bool isConversionChest = false)
		{
			StarBalanceOld = starBalanceOld;
			StarBalanceNew = starBalanceNew;
			AppliedMultipliers = appliedMultipliers;
			AvailabilityThreshold = availabilityThreshold;
			FirstConversionPrice = firstConversionPrice;
			AbilityToConvert = abilityToConvert;
			ConversionFirstTime = conversionFirstTime;
			StarConverterChestType = starConverterChestType;
			IsConversionChest = isConversionChest;
		}
	}
}
