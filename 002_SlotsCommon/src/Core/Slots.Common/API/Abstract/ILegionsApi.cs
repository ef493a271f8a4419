/*
 * Declares the asynchronous calls for the Legions feature: reading cycle, milestone, board,
 * trigger-score and race data, and joining a cycle.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Legions;
using Slots.Common.API.Model.Legions.Messages;

namespace Slots.Common.API.Abstract
{
    public interface ILegionsApi
    {
        Task<LegionsReceivedCycleResponse> GetCycleInfoAsync();

        /// <summary>
        /// Unlike the other members, this returns only the shared base response type rather than a
        /// Legions-specific model.
        /// </summary>
        Task<ServerResponseBase> JoinToCycleAsync();

        Task<LegionsMilestoneInfoResponse> GetMilestoneAsync();

        Task<LegionsBoardInfoResponse> GetBoardAsync();

        Task<LegionsTriggerScoreResponse> GetTriggersConfigurationAsync();

        /// <summary>
        /// User's score can be updated by new events from valid triggers
        /// </summary>
        Task<LegionsRaceUserStateMessageResponse> GetRaceAsync();
    }
}
