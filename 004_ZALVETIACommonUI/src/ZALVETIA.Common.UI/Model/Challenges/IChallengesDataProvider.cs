/*
 * Contract for the store of challenge data. UpdateChallengeData, UpdateChallengeStatuses and
 * UpdateLocalInfo write into it, and the other members look up challenges, missions, machine ids
 * and locked counts by type, id, group or priority.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Challenges;
using Slots.Common.API.Model.Collectibles;

namespace ZALVETIA.Common.Model.Challenges
{
    public interface IChallengesDataProvider
    {
        /// <summary>
        /// Exposed as read-only, so callers can read entries through this property but cannot add
        /// or remove them.
        /// </summary>
        IReadOnlyDictionary<ChallengeType, ChallengeInfo> AvailableChallenges { get; }

        bool IsChallengeGroupEnabled(ChallengesGroup group);
        /// <summary>
        /// When omitted, the group defaults to ChallengesGroup.All and chestInfos defaults to null.
        /// </summary>
        void UpdateChallengeData(ChallengesDto challengesDto, ChallengesGroup challengesGroup = ChallengesGroup.All, IEnumerable<ChestInfo> chestInfos = null);
        ChallengeCenterInfo GetChallengeCenterInfo(ChallengesGroup challengesGroup);
        /// <summary>
        /// Returns a mutable Dictionary, unlike the read-only views elsewhere in this interface.
        /// </summary>
        Dictionary<ChallengeType, int> GetLockedChallengesByGroup(ChallengesGroup group);
        ChallengeInfo GetChallengeByType(ChallengeType type, ChallengesGroup challengesGroup);
        ChallengeInfo GetChallengeByChallengeType(ChallengeType type);
        ChallengeInfo GetChallengeById(int challengeId);
        IReadOnlyDictionary<ChallengeType, ChallengeInfo> GetAvailableChallengesByGroup(ChallengesGroup challengesGroup);
        ChallengeMission GetMission(int challengeId, int missionId, ChallengesGroup challengesGroup);
        List<ChallengeMission> GetChallengeMissions(ChallengeType type, ChallengesGroup challengesGroup);
        /// <summary>
        /// The result is a struct, so it is never null, and a caller can't detect a miss by testing
        /// it against null.
        /// </summary>
        KeyValuePair<ChallengeType, ChallengeInfo> GetChallengeInfoByMachineId(int gameSubTypeId);
        /// <summary>
        /// When only the challenge id and the completed count are passed, missionId defaults to -1.
        /// </summary>
        void UpdateLocalInfo(int challengeId, int completedMissions, int missionId = -1);
        void UpdateChallengeStatuses(ChallengeStatusDto statusDto);
        IReadOnlyDictionary<ChallengeType, int> ChallengeStatuses { get; }
        bool IsQuestComplete { get; }
        Dictionary<int, ChallengeType> GetChallengeMachineIds(ChallengesGroup group);
        ChallengesGroup GetChallengesGroupByChallengeType(ChallengeType type);
        ChallengeInfo TryToGetChallengeInfoByPriority();
        ChallengeInfo TryToGetNextChallengeInfoByPriority(ChallengesGroup challengesGroup, ChallengeType challengeType);
        ChallengeMission GetMissionInfoByRuleId(ChallengesGroup challengesGroup, int ruleId);
    }
}
