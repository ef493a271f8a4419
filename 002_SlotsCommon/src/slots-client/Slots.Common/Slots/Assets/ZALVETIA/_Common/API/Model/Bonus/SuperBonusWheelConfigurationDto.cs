/*
 * Builds the super bonus wheel model from a SuperBonusInfoResponse. The constructor maps each
 * inner and outer wedge into client DTOs, parsing type strings into SuperBonusWheelType with
 * Regular passed as the default. It copies dice info only when the response has some. The wedge
 * lists are set once in the constructor and have no setter. MaxWin, MaxSegmentsCount and
 * GoldSegmentsCount are recomputed from those lists on every read.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;

namespace Slots.Common.API.Model.Bonus
{
	public class SuperBonusWheelConfigurationDto : BaseSuperBonusInfo
	{ 
		public List<SuperBonusInnerWheelDto> InnerWedges { get; }
		public List<SuperBonusOuterWheelDto> OuterWedges { get; }
		public DiceInfoDto DiceInfo { get; private set; }

		public SuperBonusWheelConfigurationDto(SuperBonusInfoResponse superBonusInfoResponse)
		{
			InnerWedges = superBonusInfoResponse.InnerWedges.Select(p =>
				new SuperBonusInnerWheelDto
				{
					WedgeId = p.WedgeId,
					Multiplier = p.Multiplier,
					Type = p.Type.ParseValuedEnum(SuperBonusWheelType.Regular)
				}).ToList();

			OuterWedges = superBonusInfoResponse.OuterWedges.Select(p =>
				new SuperBonusOuterWheelDto
				{
					WedgeId = p.WedgeId,
					Coins = p.Coins,
					Type = p.Type.ParseValuedEnum(SuperBonusWheelType.Regular),
					HasDice = p.HasDice
				}).ToList();

			// DiceInfo stays null when the response has none, so readers must check it before use.
			if (superBonusInfoResponse.DiceInfo != null)
			{
				SetDiceInfo(superBonusInfoResponse.DiceInfo);
			}
		}
		
		private void SetDiceInfo(DiceInfoResponse diceInfo)
		{
			DiceInfo = new DiceInfoDto
			{
				ScoreAccumulation = diceInfo.ScoreAccumulation,
				RollOutcome = diceInfo.RollOutcome,
				Target = diceInfo.Target,
				ExpirationTs = diceInfo.ExpirationTs,
				TimerInSeconds = diceInfo.TimerInSeconds,
				Status = diceInfo.Status.ParseValuedEnum(DiceStatus.FirstRoll),
				JackpotPrize = diceInfo.JackpotPrize
			};
		}

		public override double MaxWin
		{
			get
			{
				// A null or empty list returns 0 here instead of reaching Max, which would throw
				// on an empty sequence.
				if (OuterWedges == null || InnerWedges == null || OuterWedges.Count == 0 || InnerWedges.Count == 0)
				{
					return 0;
				}

				// Highest outer coins times highest inner multiplier, for example 5000 coins and a
				// best multiplier of 3 give 15000, computed as a double.
				return OuterWedges.Max(p => p.Coins) * InnerWedges.Max(p => p.Multiplier);
			}
		}

		public override int MaxSegmentsCount
		{
			get
			{
				// Counts the wedges tied at the top coin value, for example coins 100, 500 and 500
				// give a max of 500 and a count of 2.
				long maxValue = OuterWedges?.Max(p => p.Coins) ?? 0;

				return OuterWedges?.Count(current => current.Coins == maxValue) ?? 0;
			}
		}

		/// <summary>
		/// Counts the outer wedges whose type parsed as Gold, and gives 0 when the list is null.
		/// </summary>
		public int GoldSegmentsCount => OuterWedges?.Count(p => p.Type == SuperBonusWheelType.Gold) ?? 0;
	}
}
