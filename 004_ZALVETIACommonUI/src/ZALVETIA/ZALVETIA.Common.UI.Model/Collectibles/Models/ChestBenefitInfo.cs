/*
 * Benefit shown for getting a chest: its rareness and potential rareness, its counts, type and
 * name, plus an optional page attribute and a flag for showing the potential.
 */
using Slots.Common.API.Model.Collectibles;

namespace ZALVETIA.Common.UI.Model.Collectibles.Models
{
	/// <summary>
	/// Benefit of getting chest
	/// </summary>
	public class ChestBenefitInfo
	{
		/// <summary>
		/// Copies the chest's fields and leaves PageAttributeId at 0 and DisplayPotential at false.
		/// </summary>
		public static ChestBenefitInfo FromChestInfo(ChestInfo chestInfo)
		{
			return new ChestBenefitInfo(chestInfo.Rareness, chestInfo.PotentialRareness, chestInfo.Count, chestInfo.TotalCount,
										chestInfo.Type, chestInfo.Name);
		}

		public ChestBenefitInfo(int rareness, int potentialRareness, int count, int totalCount, int chestTypeId,
								string chestName, int pageAttributeId = 0, bool displayPotential = false)
		{
			Rareness = rareness;
			PotentialRareness = potentialRareness;
			Count = count;
			TotalCount = totalCount;
			ChestTypeId = chestTypeId;
			ChestName = chestName;
			PageAttributeId = pageAttributeId;
			DisplayPotential = displayPotential;
		}

		public bool DisplayPotential { get; }

		public int Rareness { get; }
		public int PotentialRareness { get; }
		public int Count { get; }
		public int TotalCount { get; }
		public int ChestTypeId { get; }
		public string ChestName { get; }

		public int PageAttributeId { get; }
	}
}
