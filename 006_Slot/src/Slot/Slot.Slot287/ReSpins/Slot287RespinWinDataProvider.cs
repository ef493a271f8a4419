/*
 * Read-only helper that derives re-spin win figures from the current spin response. It returns the
 * total re-spin count, the red pig win at the plain bet, and the jackpot win at the total bet. For
 * the jackpot it picks the super or regular progressive id depending on whether global progress
 * has reached its maximum.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot287.Config;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    internal class Slot287RespinWinDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly Slot287IconsDataProvider _iconsProvider;
        private readonly Slot287RespinsConfig _respinConfig;
        private readonly Slot287CommonConfig _commonConfig;
        private readonly Slot287BetProvider _betProvider;
        /// <summary>
        /// Super re-spins are recognized only when progress equals ProgressMaxSize exactly.
        /// </summary>
        private bool IsOnSuperRespins => CurrentProgress == _commonConfig.ProgressMaxSize;
        private int CurrentProgress => _spinResponse.Current.GetProgressValue(_commonConfig.GlobalProgressId);

        public Slot287RespinWinDataProvider(IResponseProvider<SpinResponse> spinResponse, Slot287IconsDataProvider iconsProvider, Slot287BetProvider betProvider, Slot287CommonConfig commonConfig, Slot287RespinsConfig respinConfig)
        {
            _iconsProvider = iconsProvider;
            _spinResponse = spinResponse;
            _commonConfig = commonConfig;
            _respinConfig = respinConfig;
            _betProvider = betProvider;
        }
        
        public int GetTotalReSpinCount()
        {
            return _spinResponse.Current.TotalReSpins;
        }

        public long GetRespinWin()
        {
            // The red pig win uses GetBet, whereas the jackpot win below uses GetTotalBet.
            return _iconsProvider.GetRedPigWin(_spinResponse.Current, _betProvider.GetBet());
        }

        public long GetJackpotWin()
        {
            // For example, with ProgressMaxSize 10, progress 10 selects SuperJackpotProgressiveId
            // and progress 9 selects JackpotProgressiveId.
            var jackpotId = IsOnSuperRespins
                ? _respinConfig.SuperJackpotProgressiveId
                : _respinConfig.JackpotProgressiveId;
            return _iconsProvider.GetSuperJackpotWin(_spinResponse.Current, jackpotId, _betProvider.GetTotalBet());
        }
    }
}
