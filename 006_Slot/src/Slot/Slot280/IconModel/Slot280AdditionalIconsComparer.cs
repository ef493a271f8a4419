/*
 * Treats two entries as equal when the file names match and the id lists have the same length and
 * share the same ids in any order; the animation flag plays no part.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot280.IconModel
{
	internal class Slot280AdditionalIconsComparer : IEqualityComparer<Slot280AdditionalIcons>
	{
		public bool Equals(Slot280AdditionalIcons x, Slot280AdditionalIcons y)
		{
			// Equal counts plus an empty Except make {1,1,2} and {1,2,2} equal; the hash below
			// XORs distinct ids onto 1, so order and the file name do not affect it.
			return x.FileName == y.FileName && x.IconIds.Count == y.IconIds.Count
				&& !x.IconIds.Except(y.IconIds).Any();
		}

		public int GetHashCode(Slot280AdditionalIcons obj)
		{
			int hash = 1;

			foreach (int iconId in obj.IconIds.Distinct())
			{
				hash ^= iconId;
			}

			return hash;
		}
	}
}
