/*
 * A bet range tied to a package, ordered by its minimum bet.
 */
using System;
using ZALVETIA.Common.UI.Model.Collectibles.Models.UpgradeButtonBet.Package;

namespace ZALVETIA.Common.UI.Model.Collectibles.Models.UpgradeButtonBet
{
	public class UpgradeButtonBetModel : IComparable<UpgradeButtonBetModel>
	{
		public long MinBet { get; }
		/// <summary>
		/// MinBet is fixed at construction, but MaxBet is left for callers to set afterwards.
		/// </summary>
		public long MaxBet { get; set; }
		public IUpgradeButtonBetPackageModel Package { get; }

		public UpgradeButtonBetModel(long minBet, IUpgradeButtonBetPackageModel package)
		{
			MinBet = minBet;
			Package = package;
		}

		/// <summary>
		/// Same reference returns 0, and a null other sorts first. Otherwise the order goes by
		/// MinBet: 100 against 500 gives a negative result.
		/// </summary>
		public int CompareTo(UpgradeButtonBetModel other)
		{
			if (this == other)
			{
				return 0;
			}

			if (other == null)
			{
				return 1;
			}

			return MinBet.CompareTo(other.MinBet);
		}
	}
}
