/*
 * Holds boost mode details (image, duration, type) and a multiplier for each boostable feature,
 * with a way to drop features from that set.
 */
using Slots.Common.API.Model.BoostMode;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALVETIA.Common.Model.BoostMode.Model
{
	public class Booster
	{
		public int Multiplier { get; set; }
	}
	public class BoostInfo
	{
		public string ImageUrl { get; }
		public TimeSpan Duration { get; }
		/// <summary>
		/// The private setter lets ExcludeBoosters swap in a filtered dictionary.
		/// </summary>
		public IReadOnlyDictionary<BoostableFeature, Booster> AvailableBoosters { get; private set; }
		public BoostType BoostType { get; }

		public BoostInfo(string imageUrl, TimeSpan duration,
			IReadOnlyDictionary<BoostableFeature, Booster> availableBoosters, long boostModeTypeId)
		{
			ImageUrl = imageUrl;
			Duration = duration;
			AvailableBoosters = availableBoosters;
			// The id is parsed from its decimal string, so any integer that fits the enum, named
			// or not, becomes a BoostType value. A failed parse leaves the default.
			Enum.TryParse(boostModeTypeId.ToString(), out BoostType boostType);
			BoostType = boostType;
		}

		/// <summary>
		/// Works on a copy: the dictionary is rebuilt, the listed features are removed (absent ones
		/// are ignored), and the new dictionary replaces AvailableBoosters, so the dictionary
		/// passed to the constructor is untouched.
		/// </summary>
		public void ExcludeBoosters(params BoostableFeature[] boostableFeatures)
		{
			var boosterDict = AvailableBoosters.ToDictionary(keySelector => keySelector.Key, value => value.Value);

			foreach (var boost in boostableFeatures)
			{
				boosterDict.Remove(boost);
			}

			AvailableBoosters = boosterDict;
		}
	}
}
