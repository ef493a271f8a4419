/*
 * Base response for a spin, carrying the spin result, user status and level data, boost and reward
 * info, and rate and win type strings. Setting userStatus also broadcasts the new coin balance.
 */
using System;
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
using Slots.Common.Lobby.Model.UserInfo;
using Slots.Common.Network;
using Slots.Common.Helpers;
using Slots.Common.Plugin;

namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.videoslots.messages.SpinGameMessage")]
    public class SpinGameResponse : BaseResponse
    {
        public bool dosEnabled { get; set; }
        public double depositBoxBalance { get; set; }
        public SpinResult spinResult { get; set; }
        public long bonusLevel { get; set; }

        private UserStatus _status;
        public UserStatus userStatus
        {
            get { return _status; }
            // A non-null status is published through the shared UserStausEventModel aggregator
            // before it is stored; null is stored without any message.
            set
            {
                if (value != null)
                    UserStausEventModel.Aggregator.SendMessageAsync(new UserStatusMessage(value.balanceInCoins));
                _status = value;
            }
        }

        public UserLevel userLevel { get; set; }
        public BoostLevelUpInfo boostLevelUpInfo { get; set; }
        public LevelRewards rewards { get; set; }
        public String rateStatus { get; set; }
        public String winType { get; set; }
        public double experienceMultiplier { get; set; }
        public long spinTs { get; set; }
        public string jackpotToken { get; set; }
        
        /// <summary>
        /// Computed on every read from the rateStatus string, with RateStatus.Undefined passed to
        /// ParseValuedEnum.
        /// </summary>
        public RateStatus RateStatusEnum
        {
            get { return rateStatus.ParseValuedEnum(RateStatus.Undefined); }
        }
    }

}
