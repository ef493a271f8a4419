/*
 * Declares scratch card calls: listing cards, picking and collecting rewards for a user card Guid,
 * and predicting a reward from an int settings card.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.ScratchService.DTO;

namespace Slots.Common.API.Abstract
{
    public interface IScratchCardApi
    {
        Task<IList<ScratchCardResponse>> GetCards();
        Task<ScratchPickResponse> PickRewards(Guid userCardId);
        Task<ScratchCollectResponse> CollectReward(Guid userCardId);

        Task<ScratchCardPredictedRewardResponse> GetPredictedReward(int userSettingsCard);
    }
}
