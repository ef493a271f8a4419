using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon.Slot248;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot240.FreeSpins;
using IGameStateMachine = TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;

#pragma warning disable 618
namespace TelmeRia.Slot.Slot.Slot248
{
    /// <summary>
    /// The switch of slot 248 from its respins back to the regular game: the reels that got a sock (the icon corrector
    /// tells them) show their tall sock; when the respins end with the wheel feature's prizes, the socks roll out, the
    /// train rolls by and stops with the won prizes in front of the socks, each sock's prize is paid (coins and
    /// multipliers times the total bet, free spins counted, jackpots announced), the respins' end is announced and the
    /// reels go back to the regular game. The scene's nodes: reel_bg_0, jackpot, and talls, prizes and covers each
    /// with reel_{i} children (names a guess).
    /// </summary>
    internal class Slot248Switcher : ListenerSlotComponent, IListener<Slot248Events.SocksOnReels>
    {
        protected readonly IInitialReelsSetter _reelsSetter;
        protected readonly ITrainController _trainController;
        protected readonly ITrainCarriages _trainCarriages;
        protected readonly ITrainPrizes _trainPrizes;
        protected readonly IActivityReSpinDetector _respinsDetector;
        protected readonly IActivityFreeSpinsDetector _freeSpinsDetector;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly ISlotSceneProvider _sceneProvider;
        protected readonly IStageHolder _stageHolder;
        protected readonly IMultiReelEngine _multiReelEngine;
        protected readonly List<int> _allSocks = new List<int>();
        protected Dictionary<int, AbstractNode> _talls;
        protected Dictionary<int, AbstractNode> _prizes;
        protected Dictionary<int, AbstractNode> _covers;
        protected AbstractNode _reelBg;
        protected AbstractNode _jackpot;
        private IRespinsStateMachine<SpinResponse> _stateMachine;

        public Slot248Switcher(IInitialReelsSetter reelsSetter, ITrainController trainController, ITrainCarriages trainCarriages,
            ITrainPrizes trainPrizes, IActivityReSpinDetector respinsDetector, IActivityFreeSpinsDetector freeSpinsDetector,
            IEventAggregator eventAggregator, ISlotSceneProvider sceneProvider, IStageHolder stageHolder, IMultiReelEngine multiReelEngine)
        {
            _reelsSetter = reelsSetter;
            _trainController = trainController;
            _trainCarriages = trainCarriages;
            _trainPrizes = trainPrizes;
            _respinsDetector = respinsDetector;
            _freeSpinsDetector = freeSpinsDetector;
            _eventAggregator = eventAggregator;
            _sceneProvider = sceneProvider;
            _stageHolder = stageHolder;
            _multiReelEngine = multiReelEngine;
        }

        protected override IGameStateMachine GetStateMachineInternal()
        {
            return _stateMachine = MachineEnvironment.GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();
        }

        public override void Initialize()
        {
            base.Initialize();
            var scene = _sceneProvider.SlotScene;
            _reelBg = scene.FindById<AbstractNode>("reel_bg_0");
            _jackpot = scene.FindById<AbstractNode>("jackpot");
            _talls = GetReelChilds(scene.FindById<AbstractNode>("talls"), Slot248Constants.ReelsCount);
            _prizes = GetReelChilds(scene.FindById<AbstractNode>("prizes"), Slot248Constants.ReelsCount);
            _covers = GetReelChilds(scene.FindById<AbstractNode>("covers"), Slot248Constants.ReelsCount);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.EndOfRespins.ParamedEntered += OnEndOfRespinsEntered;
        }

        public override void Unsubscribe()
        {
            if (_stateMachine != null)
            {
                _stateMachine.EndOfRespins.ParamedEntered -= OnEndOfRespinsEntered;
            }

            base.Unsubscribe();
        }

        public void Handle(Slot248Events.SocksOnReels message)
        {
            foreach (var reel in message.Reels.Where(reel => !_allSocks.Contains(reel)))
            {
                _allSocks.Add(reel);
                _talls[reel].PostStateMachineEvent("show");
            }
        }

        protected Dictionary<int, AbstractNode> GetReelChilds(AbstractNode parent, int reelCount)
        {
            return Enumerable.Range(0, reelCount).ToDictionary(reel => reel, reel => parent.FindById<AbstractNode>($"reel_{reel}"));
        }

        private async void OnEndOfRespinsEntered(SpinResponse current, SpinResponse previous)
        {
            var wheel = current.GetWheelFeature();
            if (wheel == null || wheel.Count == 0 || _allSocks.Count == 0)
            {
                return;
            }

            try
            {
                var prizes = _trainPrizes.AllPrizes.Keys.OrderBy(i => i).ToList();
                var won = new Queue<WheelPrize>(wheel.Where(p => p.Won));
                var wins = new int[Slot248Constants.ReelsCount];
                foreach (var sock in _allSocks.OrderBy(s => s).Where(_ => won.Count > 0))
                {
                    var prize = won.Dequeue();
                    wins[sock] = _trainPrizes.AllPrizes.FirstOrDefault(p => p.Value.Type == prize.Type && p.Value.Value == prize.Value).Key;
                }

                await SwitchToRegularAsync(prizes, wins, _stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected virtual async Task SwitchToRegularAsync(IReadOnlyList<int> prizes, IReadOnlyList<int> win, CancellationToken token)
        {
            _trainController.SetPrizes(prizes);
            _trainController.SetWins(_allSocks.OrderBy(s => s).Select(s => win[s]).ToList());
            await RollOutSocksAsync(token);

            ShowCover();
            _trainController.RollOut();
            await _trainController.RollStartAsync(token);
            await PayWinsAsync(win, token);
            token.ThrowIfCancellationRequested();

            if (!IsFreeSpinsActive())
            {
                await _reelBg.PostStateMachineEventAsync("default", token);
            }

            HideCovers();
            HideTalls();
            _allSocks.Clear();
            _trainController.Reset();
        }

        protected Task RollOutSocksAsync(CancellationToken token)
        {
            return Task.WhenAll(_allSocks.Select(sock => _talls[sock].PostStateMachineEventAsync("roll_out", token))).WithCancellation(token);
        }

        protected void ShowCover() => _covers.Values.ForEach(cover => cover.PostStateMachineEvent("show"));

        protected void HideCovers() => _covers.Values.ForEach(cover => cover.PostStateMachineEvent("hide"));

        protected void HideTalls() => _talls.Values.ForEach(tall => tall.PostStateMachineEvent("default"));

        protected bool IsFreeSpinsActive() => CurrentResponse?.FreeSpins != null && CurrentResponse.FreeSpins.Count > 0;

        protected virtual async Task PayWinsAsync(IReadOnlyList<int> wins, CancellationToken token)
        {
            var totalFs = 0;
            long respinTotalWin = 0;
            foreach (var sockId in _allSocks.OrderBy(x => x))
            {
                var prize = _trainPrizes.AllPrizes[wins[sockId]];
                await HandleWinAsync(prize, ref respinTotalWin, ref totalFs).WithCancellation(token);
                await WaitForPrizeStaticAsync(_talls[sockId], token);
            }

            await ShowRespinsEndPopupAsync(respinTotalWin, totalFs, token);
            _eventAggregator.SendMessage(new SlotEvents.Win(respinTotalWin, 0d));
            CurrentResponse.WinAmount = respinTotalWin;
        }

        protected Task HandleWinAsync(WheelPrize prize, ref long respinTotalWin, ref int totalFs)
        {
            var totalBet = MachineEnvironment.BetManager.TotalFeatureValue;
            switch (prize.Type)
            {
                case PrizeType.FREE_SPIN:
                    totalFs += (int)prize.Value;
                    break;
                case PrizeType.JACKPOT:
                    var jackpotWin = (long)(prize.Value * totalBet);
                    respinTotalWin += jackpotWin;
                    _eventAggregator.SendMessage(new Slot248Events.JackpotEvent(jackpotWin, GetJackpotEvent(prize)));
                    break;
                default:
                    respinTotalWin += (long)(prize.Value * totalBet);
                    break;
            }

            return Task.CompletedTask;
        }

        protected Task WaitForPrizeStaticAsync(AbstractNode tall, CancellationToken token)
        {
            return tall.PostStateMachineEventAsync("static", token);
        }

        protected Task ShowRespinsEndPopupAsync(long respinTotalWin, int totalFs, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            _eventAggregator.SendMessage(new Slot248Events.RespinsEndEvent(respinTotalWin, totalFs));
            return Task.CompletedTask;
        }

        // the jackpot (mini .. mega) of a jackpot prize: its place among the train's jackpot prizes (a guess)
        protected string GetJackpotEvent(WheelPrize prize)
        {
            var jackpots = _trainPrizes.AllPrizes.OrderBy(p => p.Key).Select(p => p.Value).Where(p => p.Type == PrizeType.JACKPOT).ToList();
            var index = Math.Max(0, Math.Min(Slot248Constants.JackpotEvents.Count - 1, jackpots.IndexOf(prize)));
            return Slot248Constants.JackpotEvents[index];
        }
    }
}
#pragma warning restore 618
