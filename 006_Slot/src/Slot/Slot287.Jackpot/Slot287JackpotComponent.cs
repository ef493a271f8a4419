/*
 * Keeps the on-screen jackpot figure in step with the game. It computes the value as total bet
 * times a fixed multiplier plus the prize pool of the active progressive, and pushes it to the
 * jackpot controller as a whole number. The multiplier is read once from the start-game response
 * in Initialize, so Initialize must run before any update. The figure is refreshed on game init,
 * on every reel stop except while global progress sits at its maximum, on each bet change, and
 * whenever other code calls UpdateJackpot.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Slot.Slot287.Config;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot287.Jackpot
{
    internal class Slot287JackpotComponent : SlotComponent, IListener<BetChanged>, ISlot287JackpotUpdater
    {
        private readonly Slot287CommonConfig _config;
        private readonly IBetManagerProvider _betProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot287RespinsConfig _respinConfig;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly Slot287JackpotController _controller;
        private readonly IStartGameResponseProvider _startResponse;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        /// <summary>
        /// Per-bet factor taken from the checkpoint whose win type collects the jackpot prize; it
        /// stays 0 until Initialize runs.
        /// </summary>
        private double _multiplier;

        /// <summary>
        /// True when the current spin's global progress equals its configured maximum; reads the
        /// provider's current response, not any response passed in.
        /// </summary>
        private bool IsOnSuperRespins => _spinResponse.Current.GetProgressValue(_config.GlobalProgressId) ==
                                         _config.ProgressMaxSize;
        public Slot287JackpotComponent(Slot287JackpotController controller, IGameStateMachine<SpinResponse> stm,
            IStartGameResponseProvider startResponse,
            IResponseProvider<SpinResponse> spinResponse, IBetManagerProvider betProvider,
            IEventAggregator eventAggregator,
            Slot287CommonConfig config, Slot287RespinsConfig respinConfig)
        {
            _stm = stm;
            _config = config;
            _controller = controller;
            _betProvider = betProvider;
            _respinConfig = respinConfig;
            _spinResponse = spinResponse;
            _startResponse = startResponse;
            _eventAggregator = eventAggregator;
        }
        public override void Subscribe()
        {
            base.Subscribe();
            _stm.InitGame.ParamedEntered += OnGameStart;
            _stm.Stop.ParamedEntered += OnStop;
            _eventAggregator.AddListener(this);
        }
        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            _stm.InitGame.ParamedEntered -= OnGameStart;
            _stm.Stop.ParamedEntered -= OnStop;
            base.Unsubscribe();
        }
        
        public override void Initialize()
        {
            var props = _startResponse.Response.SpinResponse.GetProgressiveState(_respinConfig.JackpotProgressiveId);
            // First throws if no checkpoint has this win type, so Initialize fails rather than
            // leaving a zero multiplier.
            _multiplier = props.checkpoints
                .First(y => y.winType == "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT")
                .ValueAsDouble();
            base.Initialize();
        }
        public void UpdateJackpot(SpinResponse response)
        {
            _controller.SetJackpotValue((long)GetJackpotValue(response));
        }
        private void OnGameStart(SpinResponse current, SpinResponse previous)
        {
            _controller.SetJackpotValue((long)GetJackpotValue(current));
        }
        private void OnStop(SpinResponse current, SpinResponse previous)
        {
            // At maximum progress the displayed value is left unchanged on stop.
            if (current.GetProgressValue(_config.GlobalProgressId) != _config.ProgressMaxSize)
                _controller.SetJackpotValue((long)GetJackpotValue(current));
        }
        private double GetJackpotValue(SpinResponse response)
        {
            // Example: total bet 50, multiplier 20 and prize pool 3000 give 50 * 20 + 3000 = 4000;
            // callers cast to long, dropping any fraction.
            var progressId = IsOnSuperRespins ? _respinConfig.SuperJackpotProgressiveId : _respinConfig.JackpotProgressiveId;
            return GetTotalBet() * _multiplier + response.GetProgressiveState(progressId).coinsPrizePool;
        }
        private double GetTotalBet()
        {
            // At maximum progress the bet comes from the spin itself, average bet times line
            // count, instead of the bet manager's current value.
            if (_spinResponse.Current.GetProgressValue(_config.GlobalProgressId) == _config.ProgressMaxSize)
                return _spinResponse.Current.GetAverageBet() * _spinResponse.Current.LinesCount;
            return _betProvider.BetManager.TotalFeatureValue;
        }
        public void Handle(BetChanged message)
        {
            _controller.SetJackpotValue((long)GetJackpotValue(_spinResponse.Current));
        }
    }
}
