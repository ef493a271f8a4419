/*
 * Plays the bonus-wheel round for slot 271 on top of the Slot248 switcher, then returns the game
 * to regular play. Initialize caches wheel scene nodes and per-reel pointer and loss nodes.
 * SwitchToRegularAsync then sets prizes and wins, animates the selected reels to the wheel, rolls
 * it, and marks the unselected reels as lost. It pays each win through PayWinsAsync and resets the
 * scene. The inherited set _allSocks is shared by every helper and is cleared only at the end, so
 * Initialize must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot240.FreeSpins;
using TelmeRia.Slot.Slot.Slot248;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot271.Wheel;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot248;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot271
{
    internal class Slot271Switcher : Slot248Switcher
    {
        /// <summary>
        /// Pause in PayWinsAsync after the prize and jackpot animations start and before the first
        /// win is handled.
        /// </summary>
        private const int ShowWinDelay = 2300;

        /// <summary>
        /// Keys are matched against _allSocks entries, so pointer and loss nodes are addressed by
        /// the same reel index as the selected reels.
        /// </summary>
        private Dictionary<int, AbstractNode> _pointers;
        private Dictionary<int, AbstractNode> _looses;
        private AbstractNode _stateBonusWheel;
        private AbstractNode _goldenFrameAnim;
        private AbstractNode _shadowBg;
        private IGraphicsSlotParams _slotParams;
        private IGameConfig _gameConfig;
        private IMultiEngineIconEnumerators _iconEnumerator;
        private ISpinStopFooter _spinStopFooter;
        private IWheelSound _wheelSound;

        public Slot271Switcher(
            IInitialReelsSetter reelsSetter,
            ITrainController trainController,
            ITrainCarriages trainCarriages,
            ITrainPrizes trainPrizes,
            IActivityReSpinDetector respinsDetector,
            IActivityFreeSpinsDetector freeSpinsDetector,
            IEventAggregator eventAggregator,
            ISlotSceneProvider sceneProvider,
            IStageHolder stageHolder,
            IGraphicsSlotParams slotParams,
            IGameConfig gameConfig,
            IMultiEngineIconEnumerators iconEnumerator,
            ISpinStopFooter spinStopFooter,
            IMultiReelEngine multiReelEngine,
            IWheelSound wheelSound)
            : base(reelsSetter, trainController, trainCarriages, trainPrizes, respinsDetector, freeSpinsDetector,
                eventAggregator, sceneProvider, stageHolder, multiReelEngine)
        {
            _slotParams = slotParams;
            _gameConfig = gameConfig;
            _iconEnumerator = iconEnumerator;
            _spinStopFooter = spinStopFooter;
            _wheelSound = wheelSound;
        }

        public override void Initialize()
        {
            base.Initialize();

            _stateBonusWheel = _sceneProvider.SlotScene.FindById<AbstractNode>("state_bonus_wheel");
            _goldenFrameAnim = _sceneProvider.SlotScene.FindById<AbstractNode>("golden_frame_anim");
            _shadowBg = _sceneProvider.SlotScene.FindById<AbstractNode>("shadow_bg");

            var poinkers = _sceneProvider.SlotScene.FindById<AbstractNode>("pointers");
            // Both maps are built from the same reel count, so one index reaches the matching
            // pointer node and loss node.
            _pointers = GetReelChilds(poinkers, _slotParams.ReelCount);

            var looses = _sceneProvider.SlotScene.FindById<AbstractNode>("loose_effect");
            _looses = GetReelChilds(looses, _slotParams.ReelCount);
        }

        protected override async Task SwitchToRegularAsync(IReadOnlyList<int> prizes, IReadOnlyList<int> win,
            CancellationToken token)
        {
            _trainController.SetPrizes(prizes);
            _trainController.SetWins(win);
            // Prizes and wins must be on the train controller before the reels roll out and the
            // wheel sequence starts.
            await RollOutSocksAsync(token);

            ShowCover();
            _shadowBg.PostStateMachineEvent("show");
            _wheelSound.FlightToWheel();
            await AnimAllWinItems(_talls, "flight_to_wheel", token);
            token.ThrowIfCancellationRequested();

            _trainController.RollOut();
            // Pointers are shown only for selected reels, in ascending order.
            _allSocks.OrderBy(x => x).ForEach(x => _pointers[x].PostStateMachineEvent("show"));
            _stateBonusWheel.PostStateMachineEvent("wheel_show");
            _goldenFrameAnim.PostStateMachineEvent("anim");
            await _trainController.RollStartAsync(token);
            // Runs only after RollStartAsync completes, so loss marks appear once the wheel has
            // stopped.
            ShowLostPosition();
            _goldenFrameAnim.PostStateMachineEvent("hide");

            await PayWinsAsync(win, token);
            token.ThrowIfCancellationRequested();

            // Outside free spins, the reel background is reset and a closed popup is announced.
            // During free spins, or on the first one, the footer goes to busy stop instead.
            if (!IsFreeSpinsActive() && !_freeSpinsDetector.IsFirstFreeSpin(CurrentResponse, PreviousResponse))
            {
                await _reelBg.PostStateMachineEventAsync("default", token);
                _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            }
            else
            {
                _spinStopFooter.ToBusyStop();
            }

            token.ThrowIfCancellationRequested();
            HideCovers();
            HideTalls();
            HideLighting();
            HideLostPosition();
            _shadowBg.PostStateMachineEvent("default");
            _jackpot.PostStateMachineEvent("show");

            // Restores the regular spin layout. Each inner list is copied, so later changes on the
            // enumerator leave the config lists untouched.
            _iconEnumerator.IconEnumerators[0].SetSpinedReels(_gameConfig.RegularSpinConfig.SpinedReels
                .Select(x => new List<int>(x)).ToList());

            // Cleared last because every helper above iterates _allSocks.
            _allSocks.Clear();
            _trainController.Reset();
        }

        private void ShowLostPosition()
        {
            // With ReelCount 5 and _allSocks {1, 3}, reels 0, 2 and 4 get "loose".
            // HideLostPosition undoes the same set.
            _looses.Where(x => !_allSocks.Contains(x.Key)).ForEach(x => x.Value.PostStateMachineEvent("loose"));
        }

        private void HideLostPosition()
        {
            _looses.Where(x => !_allSocks.Contains(x.Key)).ForEach(x => x.Value.PostStateMachineEvent("default"));
        }

        /// <summary>
        /// wins is indexed by reel, and each value indexes _trainPrizes.AllPrizes. HandleWinAsync
        /// adds to respinTotalWin and totalFs through ref, one selected reel at a time, in
        /// ascending order.
        /// </summary>
        protected override async Task PayWinsAsync(IReadOnlyList<int> wins, CancellationToken token)
        {
            var totalFs = 0;
            long respinTotalWin = 0;

            AnimAllWinItems(_prizes, "prize", token);

            _wheelSound.PrizeSelector();
            AnimJackpots(wins, "anim");

            await GameTimer.Wait(ShowWinDelay, null, token);

            foreach (var sockId in _allSocks.OrderBy(x => x))
            {
                var prize = _trainPrizes.AllPrizes[wins[sockId]];
                await HandleWinAsync(prize, ref respinTotalWin, ref totalFs).WithCancellation(token);
                // Each reel's prize animation must settle before the next reel's win is handled.
                await WaitForPrizeStaticAsync(_talls[sockId], token);
            }

            _stateBonusWheel.PostStateMachineEvent("default");
            _wheelSound.JackpotPanelStop();
            AnimJackpots(wins, "default");
            _wheelSound.PrizeSelectorStop();
            AnimAllWinItems(_prizes, "default", token);

            // The popup and Win event are skipped only on the last free spin when no free spins
            // were won. For example, last free spin with totalFs 2 still shows the popup.
            if (!(_freeSpinsDetector.IsLastFreeSpin(CurrentResponse, PreviousResponse) && totalFs == 0))
            {
                await ShowRespinsEndPopupAsync(respinTotalWin, totalFs, token);
                _eventAggregator.SendMessage(new SlotEvents.Win(respinTotalWin, 0d));
            }

            // Replaces the response's win amount with this round's accumulated total.
            CurrentResponse.WinAmount = respinTotalWin;
        }

        /// <summary>
        /// Starts one state-machine event per selected reel, in ascending order. The returned task
        /// completes when all of them complete or the token cancels.
        /// </summary>
        private Task AnimAllWinItems(Dictionary<int, AbstractNode> items, string anim, CancellationToken ct)
        {
            var tasks = new List<Task>();
            foreach (var i in _allSocks.OrderBy(x => x))
            {
                tasks.Add(items[i].PostStateMachineEventAsync(anim, ct));
            }
            return Task.WhenAll(tasks).WithCancellation(ct);
        }

        /// <summary>
        /// Posts anim to the jackpot child named by GetJackpotEvent for each selected reel whose
        /// prize is a jackpot. The panel sound plays once if at least one jackpot was found.
        /// </summary>
        private void AnimJackpots(IReadOnlyList<int> wins, string anim)
        {
            var bonusPanelShowed = false;
            foreach (var i in _allSocks.OrderBy(x => x))
            {
                var prize = _trainPrizes.AllPrizes[wins[i]];
                if (prize.Type == PrizeType.JACKPOT)
                {
                    bonusPanelShowed = true;
                    _jackpot.FindById<AbstractNode>(GetJackpotEvent(prize)).PostStateMachineEvent(anim);
                }
            }

            if (bonusPanelShowed) _wheelSound.JackpotPanel();
        }

        private void HideLighting()
        {
            // Resets every pointer node, not only those of selected reels.
            _pointers.ForEach(x => x.Value.PostStateMachineEvent("default"));
        }
    }
}
