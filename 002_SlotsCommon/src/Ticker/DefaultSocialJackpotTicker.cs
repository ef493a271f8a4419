/*
 * Ticker for bet-range jackpots, with the machine id and feature flag given at construction. An
 * optional exact instance id narrows matching: when it is set, a jackpot must also carry that
 * JackpotInstanceId. This lets a machine with several bet-range jackpots follow just one of them.
 */
using Monosyne.Ext;
using Slots.Common.API.Model.SocialJackpot;
using Slots.Common.API.Model.SocialJackpot.Model;
using Slots.Common.FeatureChecker;
using Slots.Common.Machines.SocialJackpot.Interpolator;

namespace Slots.Common.Machines.SocialJackpot.Ticker
{
    public class DefaultSocialJackpotTicker : BaseSocialJackpotTicker
    {
        private readonly string _exactJackpotId;

        public override int MachineId { get; }
        public override SocialJackpotType JackpotType => SocialJackpotType.BetRangeJackpot;

        protected override FeatureType FeatureType { get; }

        public DefaultSocialJackpotTicker(IFeaturesChecker featuresChecker,
            ISocialJackpotPrizePoolInterpolationController controller, int machineId, FeatureType featureType,
            string exactJackpotId = null, bool ignoreInLobby = false)
            : base(featuresChecker, controller, ignoreInLobby)
        {
            _exactJackpotId = exactJackpotId;
            MachineId = machineId;
            FeatureType = featureType;
        }

        protected override bool IsAcceptableJackpot(SocialJackpotItemModel jackpot)
        {
            var answer = base.IsAcceptableJackpot(jackpot);
            // Null and empty both mean no extra filter. A non-empty id is compared by exact,
            // case-sensitive text, on top of the base type and machine check.
            if (!_exactJackpotId.IsNullOrEmpty())
            {
                return answer && jackpot.JackpotInstanceId == _exactJackpotId;
            }

            return answer;
        }
    }
}
