/*
 * Response to starting a game: the last spin, reels, paytable, bonus state and user status and
 * level. Because it derives from BaseResponse, RequestManager copies the reply's errorCode onto
 * it.
 */
using System.Collections.Generic;
using Slots.Common.Lobby.Model;
using Slots.Common.Network;

namespace Slots.Common.Plugin.Model
{
    [FluorineFx.Mapping.RpcObject("com.telrania.casino.videoslots.messages.StartGameMessage")]
    public class StartGameResponse : BaseResponse
    {
        public SpinResult lastSpinResult { get; set; }
        public List<List<int>> reelsToSpin { get; set; }
        public List<object> gameFeatures { get; set; }
        public int linesCount { get; set; }
        public List<PaytableItem> payTable { get; set; }
        public bool bonusGameCompleted { get; set; }
        public bool needToRestoreReplayBonus { get; set; }
        public int bonusLevel { get; set; }
        public bool userDON { get; set; }
        public UserInfo.UserStatus userStatus { get; set; }
        public UserInfo.UserLevel userLevel { get; set; }
        public bool proceedEvaluation { get; set; }
    }
}
