/*
 * Builds the bonus-game scene, hooks its click and close events, and passes the bonus flow's
 * display requests on to it. Requests that are animation actions run on the frame pulse under the
 * caller's token and return an awaitable task. Scene is the only shared state and stays null until
 * OnInitializeAsync completes, so the forwarding methods need that to have run first. The
 * controller listens for the game-finished message to close the scene, and reports any other close
 * with a screen-closed message.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.ExternalBonusGame;
using ZALVETIA.Common.UserInterface;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders;
using TelmeRia.Slot.Slot.Slot384.Bonus.Events;
using TelmeRia.Slot.Slot.Slot384.Bonus.Ui;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Controller;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Controllers
{
    public class Slot384BonusUiController : ControllerBase, IListener<Slot384BonusGameFinishedEvent>
    {
        private readonly Monosyne.IFramePulse _framePulse;
        private readonly IViewContextFactory _viewContextFactory;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Slot384BonusGameDataProvider _dataProvider;
        private readonly Slot384MainConfig _config;
        private readonly Slot384BowlsEmotionsProvider _emotionsProvider;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Null until OnInitializeAsync has created the scene; most members below dereference it
        /// without a check.
        /// </summary>
        public Slot384BonusMainScene Scene { get; private set; }

        /// <summary>
        /// Raised with the index the scene reports from its own ButtonClicked event, relayed
        /// through OnItemClicked.
        /// </summary>
        public event Action<int> ButtonClicked;

        public Slot384BonusUiController(IViewContextFactory viewContextFactory, ISlotUiControlFactory controlFactory,
            Slot384BonusGameDataProvider dataProvider, Monosyne.IFramePulse framePulse, Slot384MainConfig config,
            Slot384BowlsEmotionsProvider emotionsProvider, IEventAggregator eventAggregator)
        {
            _viewContextFactory = viewContextFactory;
            _controlFactory = controlFactory;
            _dataProvider = dataProvider;
            _framePulse = framePulse;
            _config = config;
            _emotionsProvider = emotionsProvider;
            _eventAggregator = eventAggregator;

            // Registration happens before the scene exists, which is why Handle checks Scene for
            // null; OnDispose removes the listener on every path.
            _eventAggregator.AddListener(this);
        }

        protected override async Task OnInitializeAsync()
        {
            // DisposeToken ties creation to the controller's lifetime, so disposing it mid-load
            // cancels the scene setup.
            Scene = await _controlFactory.CreateAndInitializeAsync<Slot384BonusMainScene>(DisposeToken);
            ViewContext = _viewContextFactory.GetViewContextV3(Scene.Content);
            Scene.OnClosed += OnScreenClosed;

            // The data provider and config go in before InitScene, so scene setup can read them.
            Scene.InitData(_dataProvider, _config);
            await Scene.InitScene(DisposeToken);
            // Hooked only after InitScene completes, so any click raised during scene setup is not
            // relayed to ButtonClicked.
            Scene.ButtonClicked += OnItemClicked;
        }

        public Task ShowBoardAsync(string state, CancellationToken token) => Scene.GeneralBoard(state, token);

        public void SetPrizes(Dictionary<int, Slot384GridPositionRewardDto> rewards)
        {
            Scene.InitBoard(rewards);
        }

        public Task PlayGreenIntroAnimation(Dictionary<int, Slot384GridPositionRewardDto> data, CancellationToken token)
        {
            // Multiplier texts are written first so they are already in place when the intro
            // animation reveals them.
            Scene.SetMultiplierTextValues(data);
            return _framePulse.StartActionAsync(Scene.PlayGreenIntroAnimation(), token).WithCancellation(token);
        }

        public Task PlayRedIntroAnimation(Dictionary<int, Slot384RewardTypes> boardItems, CancellationToken token)
            => _framePulse.StartActionAsync(Scene.PlayRedIntroAnimation(boardItems), token).WithCancellation(token);

        public void SetJackpotValues(Dictionary<int, long> values)
        {
            Scene.InitJackpotPanelValues(values);
        }

        public Task PickScreenAsync(string state, CancellationToken token) => Scene.ShowPickScreenAsync(state, token);

        /// <summary>
        /// Fire-and-forget loop: it waits GlowAnimationDelay, glows random buttons, and repeats
        /// until the token is cancelled. Callers cannot await it and can only stop it through the
        /// token. The catch swallows the cancellation exception and any other error, so none
        /// escapes this async void method.
        /// </summary>
        public async void StartGlowAnimationOnButtonsAsync(CancellationToken token)
        {
            try
            {
                while (!token.IsCancellationRequested)
                {
                    await Monosyne.GameTimer.Wait(_config.PickBonusConfig.GlowAnimationDelay, null, token);
                    await Scene.GlowRandomButtonsAsync(token);
                }
            }
            catch (Exception e)
            {
                // ignored
            }
        }

        public void RestoreStaticBoard(Dictionary<int, Slot384GridPositionRewardDto> boardItems)
        {
            // The data provider converts the reward DTOs into the values the scene's restore call
            // takes.
            var boardValues = _dataProvider.GetRestoreBoardValues(boardItems);
            Scene.RestoreStaticBoard(boardValues);
        }

        public void Handle(Slot384BonusGameFinishedEvent message)
        {
            // The message can arrive before initialization or after the scene was disposed; both
            // cases are ignored.
            if (Scene == null || Scene.IsDisposed)
            {
                return;
            }

            // Unhooked before Close, so a close caused by the game-finished message does not also
            // send Slot384BonusGameScreenClosedEvent. Only a close started elsewhere reports it.
            Scene.OnClosed -= OnScreenClosed;
            Scene.Close(new ExternalBonusGameScreenResult());
        }

        private void OnScreenClosed(ExternalBonusGameScreenResult result) =>
            _eventAggregator.SendMessage(new Slot384BonusGameScreenClosedEvent());

        private void OnItemClicked(int index) => ButtonClicked?.Invoke(index);

        public void SetWinText(long winAmount) => Scene.RestoreWinBoxText(winAmount);

        public Task ShowHamsterAsync(int position, CancellationToken token) => Scene.ShowHamsterAsync(position, token);
        
        public Task RevealPickAsync(int pickId, KeyValuePair<Slot384BowlColor, Slot384PickDirection> direction, CancellationToken token)
            => Scene.RevealPick(pickId, direction, token);

        public Task MoveHamsterAsync(int position, KeyValuePair<Slot384BowlColor, Slot384PickDirection> direction, CancellationToken token)
            => Scene.MoveHamster(position, direction, token);

        public Task FadeHamsterAsync(KeyValuePair<Slot384BowlColor, Slot384PickDirection> direction, CancellationToken token)
            => Scene.FadeHamster(direction, token);

        public Task SetPickHistoryAsync(List<Slot384PickItemDto> history, CancellationToken token)
            => Scene.SetPickHistory(history, token);
        
        public void RefreshPickHistory(List<Slot384PickItemDto> history) => Scene.RefreshPickHistory(history);

        public Task ShowFlyAsync(int position, string color, int particleFlyDuration, CancellationToken token)
        {
            try
            {
                // The color string is resolved to a progression index twice, once for the fly
                // target and once for the hit effect.
                var showFlyAnimation = Scene.GetFlyAnimation(position, _dataProvider.GetColorProgressionIndex(color), particleFlyDuration);
                var showHitAnimation = Scene.GetHitAction(_dataProvider.GetColorProgressionIndex(color));
                // Order: particles shown, fly path, particles hidden, then the hit effect on the
                // target.
                var sequence = new SequenceInterval(
                    new FuncIntervalAction(() => Scene.AnimateFlyParticles("show"), true),
                    showFlyAnimation,
                    new FuncIntervalAction(() => Scene.AnimateFlyParticles("hide"), true),
                    showHitAnimation);

                // The try covers only building and starting the sequence. If either throws, a
                // completed task is returned instead. A failure while the started action runs is
                // not caught here.
                return _framePulse.StartActionAsync(sequence, token).WithCancellation(token);
            }
            catch (Exception e)
            {
                // ignored
            }

            return Task.CompletedTask;
        }
        
        public Task AddMultiplierToHamsterAsync(Slot384GridPositionRewardValue value, CancellationToken token)
            => Scene.AddMultiplierToHamsterAsync(value, token);
        
        public Task RemoveMultiplierFromHamsterAsync(CancellationToken token) => Scene.RemoveMultiplierFromHamsterAsync(token);
        
        public Task UpdateMegaMeeterAsync(int pickHistoryCount, CancellationToken token)
        {
            var updateMegaMeeterAnim = Scene.UpdateMegaMeeterAnim(pickHistoryCount);
            // A fixed DelayAction(1000) follows the meter animation, so the returned task also
            // covers that pause.
            return _framePulse.StartActionAsync(new SequenceInterval(updateMegaMeeterAnim, new DelayAction(1000)), token).WithCancellation(token);
        }
        
        public void RestoreMegaMeeter(int pickHistoryCount) => Scene.RestoreMegaMeeter(pickHistoryCount);
        
        public Task FlyToMegaMeeterAsync(int position, int pickHistoryCount, int particleFlyDuration, CancellationToken token)
        {
            // Same show, fly and hide pattern as ShowFlyAsync, but with no hit effect and no
            // exception handling.
            var flyEffectAnim = Scene.GetFlyAnimationToMegaMeeter(position, pickHistoryCount, particleFlyDuration);
            var animSeq = new SequenceInterval(new FuncIntervalAction(() => Scene.AnimateFlyParticles("show"), true),
                flyEffectAnim, new FuncIntervalAction(() => Scene.AnimateFlyParticles("hide"), true));
            return _framePulse.StartActionAsync(animSeq, token).WithCancellation(token);
        }

        public Task ShowIncreaseWinAsync(long oldAmount, long winAmount, CancellationToken token)
            => Scene.ShowIncreaseWinAsync(oldAmount, winAmount, token);

        public Task LightShowAsync(Slot384BonusStateController stateController, CancellationToken token)
        {
            // Grid data from the state controller is turned into light-show data. The last
            // argument is true only when PickHistory is empty, meaning no pick has been made yet.
            var lightShowData = _dataProvider.GetLightShowData(stateController.GridUpdateData);
            var lightShowAnim = Scene.LightShowAnimation(lightShowData, stateController.HamsterPosition,
                stateController.PickHistory.Count == 0);
            return _framePulse.StartActionAsync(lightShowAnim, token).WithCancellation(token);
        }

        public void SetInitialJackpotPrizesOnBoard(Dictionary<int, Slot384RewardTypes> staticJackpotPositions) => Scene.SetInitialJackpotPrizesOnBoard(staticJackpotPositions);

        public Task RevealUnpickedAsync(List<Tuple<int, Slot384BowlColor, Slot384PickDirection>> data, CancellationToken token)
            => _framePulse.StartActionAsync(Scene.RevealAllUnpickedItems(data, token), token).WithCancellation(token);

        public Task ShowWinPopupAsync(long winAmount, string animType, CancellationToken token)
            => Scene.ShowWinPopupAsync(winAmount, animType, token);

        public Task ChangeBoardToMegaAsync(CancellationToken token)
            => _framePulse.StartActionAsync(Scene.ChangeBoardToMegaAnimation(), token).WithCancellation(token);
        
        /// <summary>
        /// Needs Scene, because the emotions provider attaches its nodes under the scene's
        /// ProgressionBowlsParent.
        /// </summary>
        public void InitProgressNodes() => _emotionsProvider.InitBonusGameNodes(Scene.ProgressionBowlsParent);

        protected override void OnStop()
        {
        }

        /// <summary>
        /// If initialization never created a scene, only the listener is removed. Otherwise both
        /// scene handlers are unhooked first, so no event fires into a disposing controller. The
        /// scene is disposed only if not already disposed, and the listener is removed last.
        /// </summary>
        protected override void OnDispose()
        {
            if (Scene == null)
            {
                _eventAggregator?.RemoveListener(this);
                return;
            }
            
            Scene.ButtonClicked -= OnItemClicked;
            Scene.OnClosed -= OnScreenClosed;
            
            if (!Scene.IsDisposed)
            {
                Scene.Dispose();
            }
            
            _eventAggregator?.RemoveListener(this);
        }

        public void ResetMegaMeeter() => Scene.ResetMegaMeeter();

        public void ResetPickSelectionScreen() => Scene.ResetPickSelectionScreen();

        /// <summary>
        /// The sound start and stop are frame-pulse actions, so awaiting them follows the same
        /// token as the animations.
        /// </summary>
        public Task PlayBonusGameBackgroundSound(CancellationToken token) => 
            _framePulse.StartActionAsync(Scene.PlayBonusGameBackgroundSound(), token).WithCancellation(token);
        
        public Task StopBonusGameBackgroundSound(CancellationToken token) => 
            _framePulse.StartActionAsync(Scene.StopBonusGameBackgroundSound(), token).WithCancellation(token);
    }
}
