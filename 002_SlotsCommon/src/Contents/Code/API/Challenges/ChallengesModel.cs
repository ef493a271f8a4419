/*
 * Data shapes for challenge traffic: small request bodies that name a group, notices about created
 * or completed challenges, missions and goals, and the nested Challenge, Mission and Reward tree
 * that ChallengesDto carries. Nearly every type is a bag of public fields with no behavior, so
 * each field name is also the key that gets read or written. Two members hold logic.
 * ChallengesDto.Empty hands out a fresh instance with three empty sequences, and
 * UserStateModel.GetProgressValue picks a single progress number from several optional counters.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Challenges
{
    public class AllWinChallengesCompleteModel
    {
        public string challengeGroup;
        public double coinsReward;
    }

    public class AvailableChallengesRequest
    {
        public string group;
    }

    public class ChallengeCompleteModel
    {
        public int challengeId;
        public List<int> completedMissions;
    }

    public class ChallengesCreatedModel
    {
        public ChallengeCreateInfo[] challenges;
    }

    public class ChallengeCreateInfo
    {
        public int challengeId;
        public string instanceId;
        public string type;
    }

    public class ChallengesDto
    {
        public IEnumerable<Challenge> challenges;
        public IEnumerable<GroupStatus> group_statuses;
        public IEnumerable<ChallengeLockInfo> challenge_info;

        /// <summary>
        /// Expression-bodied, so each read builds a new instance and callers can change their copy
        /// without touching anyone else's. All three sequences are non-null, so they can be
        /// enumerated without a null check.
        /// </summary>
        public static ChallengesDto Empty => new ChallengesDto
        {
            challenges = System.Linq.Enumerable.Empty<Challenge>(),
            group_statuses = System.Linq.Enumerable.Empty<GroupStatus>(),
            challenge_info = System.Linq.Enumerable.Empty<ChallengeLockInfo>()
        };
    }

    public class ChallengeLockInfo
    {
        public string challenge_type;
        public int medals_required;
    }

    public class GroupStatus
    {
        public string group;
        public bool completed;
    }

    public class Challenge
    {
        public int id;
        public string name;
        public string description;
        public string type;
        public string group;
        public string image_url;
        public int missions_to_complete;
        public int completed_missions;
        public long remaining_time;
        public long end_ts;
        public long completed_time;
        public int? linked_to_machine_id;
        public Reward reward;
        public Mission[] missions;
        public ChallengeAdditionalData additional_data;
        public long? asset_id;
    }

    public class Reward
    {
        /// <summary>
        /// The nullable fields separate "not given" from zero. collectibles_package_id and
        /// ticket_package_id are not nullable and stay 0 unless they are set.
        /// </summary>
        public double? coins;
        public double? legacy_points;
        public int? badge_level;
        public bool? mystery_gift_available;
        public string badge_image_url;
        public string badge_image_url_medium;
        public string badge_image_url_large;
        public int collectibles_package_id;
        public long ticket_package_id;
        public long? bundle_id;
    }

    public class MissionReward
    {
        public double? coins;
        public double? legacy_points;
        public long? bundle_id;
    }

    public class Mission
    {
        public int id;
        public string name;
        public string description;
        public int? machine_id;
        public int? game_feature_id;
        public long? remaining_time;
        public bool achieved;
        public double value;
        public double progress;
        public string image_url;
        public MissionReward reward;
        public object additional_data;
        public int rule_Id;
        public MissionTypeId mission_type_id;
    }

    public class ChallengeAdditionalData
    {
        public int balls;
        public IList<ScoresData> TypeScores { get; set; }
    }

    public class ScoresData
    {
        public string Type { get; set; }
        public double Score { get; set; }
    }

    public class ChallengeStatusDto
    {
        public IList<ChallengeStatus> group_statuses;
    }

    public class ChallengeStatus
    {
        public int completed_count;
        public string type_name;
    }

    public class ChallengeStatusRequest
    {
        public string group;
    }

    public class GoalAchievedModel
    {
        public string userState;
        public string goal;
        public string packageId;
        public string laneId;
    }

    public class GoalProgressedModel
    {
        public string userState;
        public string goal;
        public bool goalAchived;
        public int ruleId;
        public string laneId;
        public string packageId;
    }

    /// <summary>
    /// Every counter is nullable, so a state can carry any subset of them.
    /// </summary>
    public class UserStateModel
    {
        public Dictionary<string, int> scores;

        public int? spinsCount;
        public long? eventCount;
        public int? winnerSpinCount;
        public int? count;
        public double? amount;
        public bool? flagState;
        public double? progress;
        public double? balance;
        public bool? capacityReached;

        /// <summary>
        /// Returns the first value that is present, in a fixed order: amount, progress, eventCount,
        /// winnerSpinCount, spinsCount, count, balance. scores, flagState and capacityReached are
        /// never read here. With progress 0.4 and count 3 set, the result is 0.4. With only count 3
        /// and balance 100 set, it is 3. Integer values widen to double, and the method returns
        /// null when none is set.
        /// </summary>
        public double? GetProgressValue()
        {
            if (amount.HasValue) return amount;
            if (progress.HasValue) return progress;
            // eventCount is a long, so values above 2^53 lose precision when they become a double.
            if (eventCount.HasValue) return eventCount;
            if (winnerSpinCount.HasValue) return winnerSpinCount;
            if (spinsCount.HasValue) return spinsCount;
            if (count.HasValue) return count;
            if (balance.HasValue) return balance;
            return null;
        }
    }

    public class MissionCompleteModel
    {
        public int challengeId;
        public int missionId;
        public int missionsToComplete;
        public int completedMissions;
        public int missionTypeId;
    }
}
