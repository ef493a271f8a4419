/*
 * Builds an immutable win model from a jackpot-win response: the winner's id and name, the winning
 * pool index, the flush-lower-pools flag and a rebuilt jackpot item.
 */
namespace Slots.Common.API.Model.SocialJackpot.Model
{
    using System.Linq;

    using Monosyne.Ext;

    using Response;

    public class SocialJackpotWinModel
    {
        public long WinnerUserId { get; }
        public string WinnerUserName { get; }
        public int PoolIndex { get; }
        public bool IsFlushLowerPools { get; }
        public SocialJackpotItemModel Jackpot { get; }

        /// <summary>
        /// The response, its JackpotMessageInfoDto and that item's PrizePools and ConfigGroupIds
        /// must all be non-null.
        /// </summary>
        public SocialJackpotWinModel(SocialJackpotWinResponse response)
        {
            WinnerUserId = response.WinnerUserId;
            WinnerUserName = response.WinnerUserName;
            PoolIndex = response.PoolIndex;
            IsFlushLowerPools = response.FlushLowerPools;

            var jackpot = response.JackpotMessageInfoDto;
            // Unlike SocialJackpotModel, no bet range is read: every pool gets WrongRange, so
            // IsValid is false for each. The type is parsed with Unknown passed as the fallback
            // and pools are sorted by JackpotIndex.
            Jackpot = new SocialJackpotItemModel(
                jackpot.JackpotType.ParseValuedEnum(SocialJackpotType.Unknown, true),
                jackpot.JackpotInstanceId,
                jackpot.PrizePools.Select(x => new SocialJackpotPrizePoolModel(
                        x.JackpotIndex,
                        x.Amount,
                        SocialJackpotBetRangeModel.WrongRange))
                    .OrderBy(x => x.JackpotIndex)
                    .ToList(),
                jackpot.ConfigGroupIds.ToList());
        }
    }
}
