/*
 * Collects the watermark icons that stick to the reels during a spin and later flies them into a
 * progress indicator. The constructor waits for the init state. On entering it, the controller
 * starts listening to the first reel engine's stop event and sets the indicator from the response.
 * Each reel stop loads sticky objects for the flying icons on that reel, gives them their landing
 * state and sound, and keeps them in a shared list. GetUpgradeProgressAction turns that list into
 * one sequence: clear the reels, fly, update the indicator, and dispose.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using TelmeRia.Slot.Slot.Slot270.Watermark;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public class Slot292StickyWatermarkController : IStickyWatermarkController, IDisposable
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot270StickyWatermarkLoader _watermarkLoader;
        private readonly Slot292WatermarkIndicatorController _indicatorController;
        private readonly IFlyActionProvider _flyActionProvider;
        private readonly Slot270WatermarkController _watermarkController;
        private readonly IStickyWatermarkLandingStateProvider _landingStateProvider;
        private readonly IWatermarkIconIdsProvider _watermarkIconIdsProvider;
        private readonly Slot292WatermarkLandingSoundProvider _landingSoundProvider;
        /// <summary>
        /// Sticky nodes landed during the current spin. It fills as reels stop and empties in
        /// DisposeStickyObjects, either at the end of the upgrade sequence or on Dispose.
        /// </summary>
        private readonly List<Slot270StickyWatermarkUiControl> _watermarkNodeList = new List<Slot270StickyWatermarkUiControl>();

        public Slot292StickyWatermarkController(
            IGameStateMachine<SpinResponse> stateMachine,
            IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            ISlot270StickyWatermarkLoader watermarkLoader,
            Slot292WatermarkIndicatorController indicatorController,
            IFlyActionProvider flyActionProvider,
            Slot270WatermarkController watermarkController,
            IStickyWatermarkLandingStateProvider landingStateProvider,
            IWatermarkIconIdsProvider watermarkIconIdsProvider,
            Slot292WatermarkLandingSoundProvider landingSoundProvider)
        {
            _stateMachine = stateMachine;
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _watermarkLoader = watermarkLoader;
            _indicatorController = indicatorController;
            _flyActionProvider = flyActionProvider;
            _watermarkController = watermarkController;
            _landingStateProvider = landingStateProvider;
            _watermarkIconIdsProvider = watermarkIconIdsProvider;
            _landingSoundProvider = landingSoundProvider;
            // The reel-stop subscription and the starting progress are both deferred until the
            // init state is entered.
            _stateMachine.GetInitGame().Entered += OnGameInitEntered;
        }

        private void OnGameInitEntered()
        {
            // Only the first reel engine is watched, and its reel indices drive OnReelStopped.
            _multiReelEngine.ReelEngines.First().ReelStoped += OnReelStopped;

            var progress = GetCurrentProgress();
            SetCurrentProgress(progress);
        }

        private void OnReelStopped(int reelIndex)
        {
            // Keeps the dynamic icons whose position falls on the reel that just stopped, so each
            // reel's watermarks appear as that reel stops.
            var iconsToStick = _responseProvider.Current
                .GetDynamicIcons()
                .Where(i => reelIndex == GetReelFromPosition(i.position))
                .ToList();

            if (iconsToStick.Count == 0)
            {
                return;
            }

            var iconsToFly = _watermarkIconIdsProvider.GetFlyingIconIds(iconsToStick);
            // The load is not awaited. The handler returns at once, and the objects join
            // _watermarkNodeList when loading completes.
            LoadWatermarkObjectsAsync(iconsToFly);
        }

        public async Task LoadWatermarkObjectsAsync(IList<DynamicIcon> iconsToStick)
        {
            var watermarkObjectsList = await _watermarkLoader.LoadStickyObjectsAsync<Slot270StickyWatermarkUiControl>(iconsToStick);
            // For each object, the landing state is set and the landing sound plays. The objects
            // are then kept for the later fly sequence.
            SetObjectsState(watermarkObjectsList);
            PlayObjectsSound(watermarkObjectsList);
            _watermarkNodeList.AddRange(watermarkObjectsList);
        }

        private void PlayObjectsSound(List<Slot270StickyWatermarkUiControl> waterMarkObjectsList)
        {
            foreach (var watermarkObject in waterMarkObjectsList)
            {
                var sound = _landingSoundProvider.GetSound(watermarkObject.IconId);
                sound.Play();
            }
        }

        private void SetObjectsState(List<Slot270StickyWatermarkUiControl> waterMarkObjectsList)
        {
            foreach (var watermarkObject in waterMarkObjectsList)
            {
                var state = _landingStateProvider.GetLandingState(watermarkObject.IconId);
                watermarkObject.SetState(state);
            }
        }

        public AbstractIntervalAction GetUpgradeProgressAction()
        {
            // When nothing was collected, a zero-length action lets the caller run its sequence
            // unchanged.
            if (_watermarkNodeList.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            var actions = new FuncIntervalAction(() => _watermarkController.RemoveWatermarksFromReels(), selfishCompletion: true);

            // The steps run in order: remove the watermarks from the reels, fly every collected
            // node, update the indicator, then dispose the nodes. Disposing earlier would remove
            // nodes that are still flying.
            return new SequenceInterval(
                 actions,
                GetFlyAction(),
                _indicatorController.GetUpdateIndicatorProgressAction(),
                new FuncIntervalAction(DisposeStickyObjects, true)
            );
        }

        private AbstractIntervalAction GetFlyAction()
        {
            return _flyActionProvider.GetFlyAction(_watermarkNodeList);
        }

        public void SetCurrentProgress(int progressValue)
        {
            _indicatorController.SetCurrentProgress(progressValue);
        }

        private void DisposeStickyObjects()
        {
            _watermarkNodeList.ForEach(i => i.RemoveFromParentAndDispose());
            _watermarkNodeList.Clear();
        }

        public void Dispose()
        {
            DisposeStickyObjects();

            // The null and empty checks let Dispose finish when there is no engine list to
            // unsubscribe from.
            if (_multiReelEngine != null && !_multiReelEngine.ReelEngines.IsNullOrEmpty())
            {
                _multiReelEngine.ReelEngines.First().ReelStoped -= OnReelStopped;
            }

            if (_stateMachine != null)
            {
                _stateMachine.GetInitGame().Entered -= OnGameInitEntered;
            }
        }

        public void SetFeatureState(bool isEnabled)
        {
        }

        public Task UpdateIndicatorProgressAsync(int currentProgress, System.Threading.CancellationToken token)
        {
            return Task.CompletedTask;
        }

        private int GetCurrentProgress()
        {
            // Only the first collected amount is used. FirstOrDefault gives 0 when the response
            // lists none.
            return _responseProvider.Current.GetCollectedWatermarksAmount().FirstOrDefault();
        }

        private int GetReelFromPosition(int position)
        {
            // Maps a flat position to its reel by the remainder over the reel count. With 5 reels,
            // positions 2 and 7 both give reel 2.
            return position % _multiReelEngine.ReelEngines.First().ReelConfig.ReelCount;
        }
    }
}
