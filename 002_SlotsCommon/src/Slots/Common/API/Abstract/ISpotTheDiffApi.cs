/*
 * Async contract for a spot-the-difference feature: fetch its info, start a stage by id, start a
 * level, submit an X/Y guess, quit, and claim rewards.
 */
using Slots.Common.API.Model;
using Slots.Common.API.Model.SpotTheDiff;
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Abstract {
  public interface ISpotTheDiffApi {
    Task<SpotTheDiffFeatureInfoResponse> GetInfoAsync();

    Task<SpotTheDiffStartStageResponse> StartStageAsync(int stageId);

    Task<SpotTheDiffStartLevelResponse> StartLevelAsync();

    Task<SpotTheDiffFindResponse> SpotDifferenceAsync(int coordinateX, int coordinateY);

    Task<ServerResponseBase> QuitLevelAsync();

    /// <summary>
    /// Returns the claimed rewards as a list of BenefitInfo instead of a response object.
    /// </summary>
    Task<IList<BenefitInfo>> ClaimRewardAsync();
  }
}
