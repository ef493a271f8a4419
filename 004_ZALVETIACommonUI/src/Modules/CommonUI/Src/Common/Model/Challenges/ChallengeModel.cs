/*
 * Client-side model of challenges built from API DTOs. ChallengeInfo wraps a challenge together
 * with its reward, its missions and its per-type scores, converting enum strings through
 * ParseValuedEnum with fallbacks and turning missing ids into zero. ChallengeReward and
 * ChallengeMission copy reward fields with null-safe defaults, and each mission resolves its game
 * name through the slots manager. Progress stays mutable after construction: callers replace the
 * challenge completion count or a mission's progress, or force a mission complete by id. The
 * remaining small types hold values for status, lock buttons, priorities, user state and center
 * views.
 */
using ZALVETIA.Common.Model.Challenges;
using ZALVETIA.Common.UI.Model.Slot;
using ZALVETIA.Common.UI.UserInterface.Challenges;
using Monosyne.Ext;
using Newtonsoft.Json.Linq;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Challenges;
using Slots.Common.API.Model.Collectibles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALVETIA.Common.Model.Challenges
{
	public class ChallengeStatus
	{
		public int CompletedCount { get; }
		public string TypeName { get; }

		/// <summary>
		/// This copies the API status of the same name; the global:: prefix is needed because this
		/// class shadows that name.
		/// </summary>
		public ChallengeStatus(global::Slots.Common.API.Model.Challenges.ChallengeStatus status)
		{
			TypeName = status.type_name;
			CompletedCount = status.completed_count;
		}
	}

	public class ChallengeInfo
	{
		public List<ChallengeMission> Mission { get; } = new List<ChallengeMission>();
		public IList<ChallengeScoresData> ScoresData { get; } = new List<ChallengeScoresData>();

		public int ChallengeId { get; }
		public ChallengesGroup Group { get; }

		public string Name { get; }

		public string Description { get; }

		public int MissionsToComplete { get; }

		/// <summary>
		/// This can change only through UpdateChallengeProgress, which replaces the count rather
		/// than adding to it.
		/// </summary>
		public int CompletedMissions { get; private set; }

		public long RemainingTime { get; }
		public DateTime? DateRemaining { get; }

		public long CompletedTime { get; }

		public int LinkedToMachineId { get; }

		public ChallengeType Type { get; }

		public ChallengeReward Reward { get; }

		public bool HasMission => Mission.Count > 0;

		/// <summary>
		/// This is true once the completed count reaches the target, and a MissionsToComplete of
		/// zero makes it true at once (0 &gt;= 0).
		/// </summary>
		public bool IsCompleted => CompletedMissions >= MissionsToComplete;

		/// <summary>
		/// Only an exact zero counts as expired. RemainingTime is never decremented here, so it
		/// reflects the value at construction.
		/// </summary>
		public bool IsExpired => RemainingTime == 0;

		public long EndTimestamp { get; }

		public long AssetId { get; }

		/// <summary>
		/// Builds the model from the API challenge: promoMultiplier and chestInfo go straight into
		/// the reward, and slotsManager is passed to each mission.
		/// </summary>
		public ChallengeInfo(Challenge challenge, int promoMultiplier, ISlotsManager slotsManager, ChestInfo chestInfo)
		{
			ChallengeId = challenge.id;
			Name = challenge.name;
			Description = challenge.description;
			Reward = new ChallengeReward(challenge.reward, promoMultiplier, chestInfo);

			CompletedMissions = challenge.completed_missions;
			MissionsToComplete = challenge.missions_to_complete;
			RemainingTime = challenge.remaining_time;
			var remainingTimeSpan = TimeSpan.FromSeconds(challenge.remaining_time);
			// Turns remaining seconds into an absolute UTC end. For example, 3600 becomes now plus
			// one hour, while zero or a negative value gives null.
			DateRemaining = remainingTimeSpan.Ticks > 0 ? DateTime.UtcNow + remainingTimeSpan : (DateTime?) null;
			EndTimestamp = challenge.end_ts;
			CompletedTime = challenge.completed_time;

			// An unrecognized group string falls back to Custom, which the feature resolver places
			// among the mission popup groups.
			Group = challenge.group.ParseValuedEnum(ChallengesGroup.Custom);
			// A missing machine id or asset id becomes zero.
			LinkedToMachineId = challenge.linked_to_machine_id.GetValueOrDefault();
			Type = challenge.type.ParseValuedEnum(ChallengeType.Unsupported);
			AssetId = challenge.asset_id.GetValueOrDefault();

			// Null missions leave the list empty, so HasMission is false.
			if (challenge.missions != null)
			{
				foreach (var mission in challenge.missions)
				{
					Mission.Add(new ChallengeMission(mission, slotsManager));
				}
			}

			// Scores are copied only when both the additional data and its TypeScores exist.
			if (challenge.additional_data?.TypeScores != null)
			{
				foreach (var dataM in challenge.additional_data.TypeScores)
				{
					ScoresData.Add(new ChallengeScoresData(dataM));
				}
			}
		}

		public void UpdateChallengeProgress(int completedMissions)
		{
			CompletedMissions = completedMissions;
		}

		/// <summary>
		/// Unknown ids are ignored. Otherwise, the first mission with a matching id is forced to
		/// full progress and marked achieved.
		/// </summary>
		public void SetMissionComplete(int missionId)
		{
			var mission = Mission.FirstOrDefault(m => m.Id == missionId);
			mission?.SetCompleteState();
		}
	}

	public class ChallengeReward
	{
		private double _coins;
		public int CollectiblesPackageId { get; }
		public ChestInfo ChestInfo { get; }
		public int PromoMultiplier { get; }
		/// <summary>
		/// A multiplier of zero keeps the base coins. For example, 1000 coins with a multiplier of
		/// 3 reads as 3000, and with a multiplier of 0 reads as 1000.
		/// </summary>
		public double Coins => PromoMultiplier == 0 ? _coins : _coins * PromoMultiplier;
		public double LegacyPoint { get; }
		public string BadgeUrl { get; }
		public string BadgeUrlMedium { get; }
		public string BadgeUrlLarge { get; }
		public long TicketPackageId { get; }
		public long BundleId { get; }
		public IChallengeBundleReward BundleReward { get; private set; }

		/// <summary>
		/// A null reward yields zeros and empty badge URLs instead of nulls, while chestInfo is
		/// kept as passed.
		/// </summary>
		public ChallengeReward(Reward reward, int promoMultiplier, ChestInfo chestInfo)
		{
			BundleId = reward?.bundle_id ?? 0;
			_coins = reward?.coins ?? 0d;
			PromoMultiplier = promoMultiplier;
			LegacyPoint = reward?.legacy_points ?? 0d;
			BadgeUrl = reward?.badge_image_url ?? string.Empty;
			BadgeUrlMedium = reward?.badge_image_url_medium ?? string.Empty;
			BadgeUrlLarge = reward?.badge_image_url_large ?? string.Empty;
			CollectiblesPackageId = reward?.collectibles_package_id ?? 0;
			TicketPackageId = reward?.ticket_package_id ?? 0L;
			ChestInfo = chestInfo;
		}

		/// <summary>
		/// The bundle reward is attached only here, after construction, and stays null until this
		/// is called.
		/// </summary>
		public void UpdateBundleReward(IChallengeBundleReward reward)
		{
			BundleReward = reward;
		}
	}

	public class ChallengeMission
	{
		public int Id { get; }
		public string Name { get; }
		public string Description { get; }
		public double LegacyPoint { get; }
		public double Coins { get; }
		public double Value { get; }
		public double Progress { get; private set; }
		public string ImageUrl { get; }
		public int GameSubTypeId { get; }
		public string GameSubTypeName { get; }
		/// <summary>
		/// Completion is derived from progress against the target, separately from the Achieved
		/// flag.
		/// </summary>
		public bool IsCompleted => Progress >= Value;
		public bool Achieved { get; private set; }
		public MissionType MissionType { get; }
		/// <summary>
		/// This is a public field, unlike the surrounding properties, and it is assigned in the
		/// constructor.
		/// </summary>
		public MissionTypeId MissionTypeId;
		public int RuleId { get; }

		public long BundleId { get; }
		public IChallengeBundleReward BundleReward { get; private set; }

		public ChallengeMission(Mission mission, ISlotsManager slotsManager)
		{
			Id = mission.id;
			Description = mission.description;
			Name = mission.name;
			LegacyPoint = mission.reward?.legacy_points ?? 0;
			Coins = mission.reward?.coins ?? 0;

			Progress = mission.progress;
			Value = mission.value;
			ImageUrl = mission.image_url;
			GameSubTypeId = mission.machine_id.GetValueOrDefault();
			Achieved = mission.achieved;
			RuleId = mission.rule_Id;
			MissionTypeId = mission.mission_type_id;
			BundleId = mission.reward?.bundle_id ?? 0;

			// The name is looked up only when a root game exists and the mission names a machine;
			// otherwise it stays null. A failed lookup gives an empty string.
			if (slotsManager.RootGame != null && GameSubTypeId != 0)
			{
				GameSubTypeName = slotsManager.GetGameInfo(GameSubTypeId)?.gameSubTypeName ?? string.Empty;
			}

			if (mission.additional_data != null)
			{
				// The additional data is reparsed from its string form and mapped onto
				// MissionType, so only its Type value is kept.
				var obj = JToken.Parse(mission.additional_data.ToString());

				MissionType = obj.ToObject<MissionType>();
			}
		}

		public void SetCompleteState()
		{
			// Setting progress to the target makes IsCompleted true alongside Achieved.
			Progress = Value;
			Achieved = true;
		}

		/// <summary>
		/// Replaces progress without touching Achieved.
		/// </summary>
		public void UpdateProgress(double progress)
		{
			Progress = progress;
		}

		public void UpdateBundleReward(IChallengeBundleReward reward)
		{
			BundleReward = reward;
		}
	}

	public class MissionAdditionalData
	{
		public IList<int> balls;
	}

	public class MissionType
	{
		public string Type { get; set; }
	}

	public class ChallengeScoresData
	{
		public ChallengeType Type { get; }
		public double Score { get; }

		public ChallengeScoresData(ScoresData data)
		{
			Score = data.Score;
			// Unknown score types become Unsupported.
			Type = data.Type.ParseValuedEnum(ChallengeType.Unsupported);
		}
	}

	/// <summary>
	/// Read-only view keyed by challenge type that stores the references it is given as they are.
	/// </summary>
	public class ChallengeCenterInfo
	{
		public IReadOnlyDictionary<ChallengeType, ChallengeInfo> ChallengesInfo { get; }
		public IReadOnlyDictionary<ChallengeType, List<ChallengeMission>> MissionsInfo { get; }
		public List<ChallengeLockButtonInfo> LockButtonInfo { get; }

		public ChallengeCenterInfo(IReadOnlyDictionary<ChallengeType, ChallengeInfo> challengesInfo,
			IReadOnlyDictionary<ChallengeType, List<ChallengeMission>> missionsInfo,
			List<ChallengeLockButtonInfo> lockButtonInfo)
		{
			ChallengesInfo = challengesInfo;
			MissionsInfo = missionsInfo;
			LockButtonInfo = lockButtonInfo;
		}
	}

	public class ChallengeLockButtonInfo
	{
		public ChallengeType Type { get; }
		public int MedalCount { get; }

		public ChallengeLockButtonInfo(ChallengeLockInfo info)
		{
			// An unknown challenge type maps to Unsupported; medals_required becomes the medal
			// count.
			Type = info.challenge_type.ParseValuedEnum(ChallengeType.Unsupported);
			MedalCount = info.medals_required;
		}
	}

	public class ChallengePriorityItem
	{
		public ChallengesGroup ChallengesGroup { get; set; }
		public ChallengeType ChallengeType { get; set; }
	}

	public class UserState
	{
		public Dictionary<string, int> Scores { get; set; }

		public double ProgressValue { get; set; }

		public string LaneId { get; set; }

		public bool CapacityReached { get; set; }
	}

	public class CoinsBenefitInfo
	{
		public long Amount { get; }

		public CoinsBenefitInfo(long amount)
		{
			Amount = amount;
		}
	}
}
