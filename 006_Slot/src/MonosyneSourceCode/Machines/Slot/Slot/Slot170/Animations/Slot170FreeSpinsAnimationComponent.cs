/*
 * Runs the Slot170 respin feature on top of the Slot137 free-spins animation flow. On each stop,
 * Run asks the respin detector whether a respin is in progress. If so, it animates sticky icons
 * and any jackpot-panel step, starts respins on the first one, and on the last one plays the
 * rapid-fire finale, resets reels and footer win, shows a jackpot popup and resets the panel. A
 * quick-hit animator and a popup controller are created in Initialize and shared by these steps.
 * When the game is restored without pending free spins, InitGameOnExited replays the quick-hit
 * panel state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Slot.Slot137.Animations;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.FeatureChecker;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot170.Detectors;
using TelmeRia.Slot.Slot.Slot170.Jackpot;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot170.Animations
{
    /// <summary>
    /// Extends the Slot137 flow with a frame glow, sticky-icon jackpot tracking, and a jackpot
    /// popup.
    /// </summary>
    internal class Slot170FreeSpinsAnimationComponent : Slot137FreeSpinsAnimationComponent
    {
        private const int AnimationDurationRapidFire = 2800;
        private const string SocialJackpotPopupSceneObject = "slot/popups/rapid_fire_shared/scene.object";
        private const string JackpotPopupSceneObject = "slot/popups/rapid_fire/scene.object";
        
        protected override int ReSpinCountCorrection => 0;

        private readonly IReelsEffect _frameGlowEffect;
        
        private readonly IGameSession _gameSession;
        
        private readonly IActivityStickyIconsWithJackpotDetector _activityStickyIconsWithJackpotDetector;
        private readonly Slot170ReSpinsActivityEngineDetector _activityReSpinsEngineDetector;

        private readonly Slot170JackpotComponent _jackpotComponent;
        private readonly Slot170ReSpinStickyIconComponent _reSpinStickyIconComponent;
        
        private readonly Slot170JackpotTokenListenerHelper _jackpotTokenListenerHelper;
        
        private SlotPopupController _slotPopupController;
        private Slot170QuickHitFeatureAnimator _quickHitFeatureAnimator;
        
        public Slot170FreeSpinsAnimationComponent(IGameStateMachine<SpinResponse> stateMachine,
            AnimMultiReelEngineComponent animMultiReelEngineComponent, IList<ILandingAnimator> landingAnimators,
            ISlot137Config slotConfig, IRespinHelper respinHelper, ISlot137RespinCounterPanel counterPanel,
            ISlot137RespinSoundsProvider respinSoundsProvider,
            int animEngineIndex, int regularEngineIndex, IActivityStickyIconsWithJackpotDetector activityStickyIconsWithJackpotDetector, Slot170ReSpinsActivityEngineDetector activityReSpinsEngineDetector, Slot170JackpotComponent jackpotComponent, Slot170ReSpinStickyIconComponent reSpinStickyIconComponent, Slot170JackpotTokenListenerHelper jackpotTokenListenerHelper, IReelsEffect frameGlowEffect, IGameSession gameSession)
            : base(stateMachine, animMultiReelEngineComponent, landingAnimators, slotConfig, respinHelper, counterPanel,
                respinSoundsProvider, animEngineIndex, regularEngineIndex)
        {
            _activityStickyIconsWithJackpotDetector = activityStickyIconsWithJackpotDetector;
            _activityReSpinsEngineDetector = activityReSpinsEngineDetector;
            _jackpotComponent = jackpotComponent;
            _reSpinStickyIconComponent = reSpinStickyIconComponent;
            _jackpotTokenListenerHelper = jackpotTokenListenerHelper;
            _frameGlowEffect = frameGlowEffect;
            _gameSession = gameSession;
        }

        public override void Initialize()
        {
            base.Initialize();
            _slotPopupController = new SlotPopupController(MachineEnvironment.EventAggregator);
            _quickHitFeatureAnimator = new Slot170QuickHitFeatureAnimator((MultiEngineMachineEnvironment)MachineEnvironment);
        }

        public override void Subscribe()
        {
            base.Subscribe();

            GameStateMachine.InitGame.Exited += InitGameOnExited;
        }

        /// <summary>
        /// GameStateMachine is checked for null so Unsubscribe can run even if Subscribe never
        /// attached the handler.
        /// </summary>
        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.Exited -= InitGameOnExited;
            }

            base.Unsubscribe();
        }

        /// <summary>
        /// After restore, sets the jackpot panel to match the restored icons. It is skipped while
        /// free spins remain.
        /// </summary>
        private async void InitGameOnExited()
        {
            if (SpinResult.totalFreeSpins > 0)
                return;

            // The count is offset by 4. For example, 6 restored icons give quick-jackpot index 2,
            // and fewer than 4 gives a negative index, so no animation runs.
            var quickJackpot = SpinResult.FindRestoredIcons().Count - 4 /*_startJackpotIndex*/;
            
            if (quickJackpot >= 0)
            {
                await ActionLauncher.StartActionAsync(_quickHitFeatureAnimator.GetQuickHitFeatureAction(quickJackpot, 0, 0));
            }
        }

        protected override IActionSlotSwitcher CreateSlotSwitcher()
        {
            var switcher = new Slot170SlotSwitcher(_reelEngines, CounterPanel, MachineEnvironment.SlotScene, AnimEngineIndex,
                RegularEngineIndex, SlotConfig);

            switcher.Initialize();
            return switcher;
        }

        protected override AbstractIntervalAction GetRespinsFinalAnimation() =>
            new EmptyIntervalAction(0);

        protected override AbstractIntervalAction GetPanelRecoveryAction() =>
            CounterPanel.GetShowAction();

        /// <summary>
        /// Awaiter holds the state machine only while a respin step runs. When the detector reports
        /// inactive, it returns before AddRef, so nothing waits on this component.
        /// </summary>
        public override async void Run(Awaiter<bool> awaiter)
        {
            var current = GameStateMachine.Stop.CurrentResponse;
            var previous = GameStateMachine.Stop.PreviousResponse;
            
            if (!_activityReSpinsEngineDetector.IsActive(current.ViewReels, current, previous))
            {
                return;
            }
            
            // AddRef precedes the first await, so the caller keeps waiting until Release after all
            // steps finish.
            awaiter.AddRef();

            await ProcessRespin(current, previous);
            
            // Sticky processing runs before the first/last checks, so icons are animated even on
            // the spin that starts or ends the respins.
            if (_activityReSpinsEngineDetector.IsFirstReSpin(current, previous))
            {
                await StartRespinsAsync(current.ReSpinCount);
            }

            if (_activityReSpinsEngineDetector.IsLastReSpin(current, previous))
            {
                await StopRespinsAsync();

                // Icons are unstuck only after the finale, popup and panel reset in
                // StopRespinsAsync have completed.
                _reSpinStickyIconComponent.UnStickIcons();
            }
            
            awaiter.Release();
        }

        /// <summary>
        /// Always animates sticky respin icons. A jackpot-panel step is added in parallel only when
        /// the sticky detector is active, the jackpot index changed, and the previous index is not
        /// negative. For example, previous 1 and new 2 animate the panel from 1 to 2, while
        /// previous -1 skips the step.
        /// </summary>
        private Task ProcessRespin(SpinResponse currentResponse, SpinResponse previousResponse)
        {
            var newStickyJackpotIndex = _activityStickyIconsWithJackpotDetector.GetNewStickyJackpotIndex(currentResponse, previousResponse);
            var previousStickyJackpotIndex = _activityStickyIconsWithJackpotDetector.GetPreviousStickyJackpotIndex(previousResponse);

            var isActive = _activityStickyIconsWithJackpotDetector.IsActive(currentResponse.ViewReels, currentResponse, previousResponse);
            
            var actions = new List<AbstractIntervalAction> { _reSpinStickyIconComponent.AnimateAndStickyRespinIcons() };
            
            if (isActive && newStickyJackpotIndex != previousStickyJackpotIndex && previousStickyJackpotIndex >= 0)
            {
                actions.Add(QuickHitIconOnJackpotPanelAnimation(newStickyJackpotIndex, previousStickyJackpotIndex));
            }

            return ActionLauncher.StartActionAsync(new ParallelInterval(actions));
        }

        /// <summary>
        /// The glow plays to completion before the base starts respins. Afterwards, the quick-hit
        /// animator is marked triggered and the social jackpot panel is switched to "trigger" for
        /// the current total feature value.
        /// </summary>
        protected override async Task StartRespinsAsync(int count)
        {
            // Frame glow effect on click "ReSpin" button
            await ActionLauncher.StartActionAsync(_frameGlowEffect.GetEffectAction());
            
            await base.StartRespinsAsync(count);

            _quickHitFeatureAnimator.SetTriggered();

            _jackpotComponent.ChangeStateSocialJackpotPanel(MachineEnvironment.BetManager.TotalFeatureValue, "trigger");
        }

        protected override async Task StopRespinsAsync()
        {
            // Responses and the new jackpot index are read before any awaits, so the popup uses
            // the values from the spin that ended the respins.
            var currentResponse = GameStateMachine.Stop.CurrentResponse;
            var previousResponse = GameStateMachine.Stop.PreviousResponse;
            
            var newStickyJackpotIndex = _activityStickyIconsWithJackpotDetector.GetNewStickyJackpotIndex(currentResponse, previousResponse);
            
            await ActionLauncher.StartActionAsync(FinalAnimateRapidFires());
            
            await base.StopRespinsAsync();
            // Reels and footer win are reset after the base stop and before the popup appears.
            ResetViewReels();
            ResetWinAmountOnFooterPanel();

            await ShowPopup(currentResponse.CollapsingWinAmount, newStickyJackpotIndex, currentResponse.StickyIndexes.Count);

            ResetJackpotPanel();
        }

        /// <summary>
        /// Replaces every stopped icon on engine 0 with a random icon from the post-respin
        /// substitute list, across all reels and lines of its config. Positions without a stopped
        /// entity are skipped.
        /// </summary>
        private void ResetViewReels()
        {
            var reelEngine = _reelEngines[0];
            
            for (var i = 0; i < reelEngine.ReelConfig.ReelCount; i++)
            {
                for (var j = 0; j < reelEngine.ReelConfig.LineCount; j++)
                {
                    reelEngine.GetStopedEntity(i, j)?.Set(DrawIndex, Slot170Constants.IconsForSubstituteAfterReSpin.RandomElement());
                }
            }
        }

        private void ResetWinAmountOnFooterPanel()
        {
            // Sends a zero win so the footer no longer shows the respin win.
            MachineEnvironment.EventAggregator
                .SendMessageAsync(new Win(0, 0d));
        }

        /// <summary>
        /// Runs after the popup closes, returning the quick-hit panel and the social jackpot panel
        /// to "default".
        /// </summary>
        private void ResetJackpotPanel()
        {
            _quickHitFeatureAnimator.ResetPanel();
            _jackpotComponent.ChangeStateSocialJackpotPanel(MachineEnvironment.BetManager.TotalFeatureValue, "default");
        }

        private AbstractIntervalAction QuickHitIconOnJackpotPanelAnimation(int newStickyJackpotIndex,
            int previousStickyJackpotIndex)
        {
            return _quickHitFeatureAnimator.GetQuickHitFeatureAction(newStickyJackpotIndex,
                previousStickyJackpotIndex, 1);
        }

        /// <summary>
        /// The rapid-fire icon's "anim" event, the final respin sound, a 2800 wait and the counter
        /// panel's complete action are started together.
        /// </summary>
        private AbstractIntervalAction FinalAnimateRapidFires()
        {
            var rapidFireIcon = ((MultiEngineMachineEnvironment)MachineEnvironment).MultiReelEngines.ReelEngines[5].IconModel.Icon(13);
            var iconScene = rapidFireIcon.Children.First();
            
            return new ParallelInterval(
                new List<AbstractIntervalAction>
                        {
                new FuncIntervalAction(() => iconScene.PostStateMachineEvent("anim")),
                RespinSoundsProvider.GetPlayRespinFinalSoundAction(),
                new EmptyIntervalAction(AnimationDurationRapidFire),
                CounterPanel.GetCompleteAction()
            });
        }

        /// <summary>
        /// Only indexes 1 through 10 show a popup. Indexes 9 and 10 use the shared popup, the state
        /// "page_{index+4}_{scene}" and the token helper's prize. For example, 9 with no line win
        /// gives "page_13_2". Indexes 1 to 8 use the regular popup, the state "page{scene}" and the
        /// panel jackpot at index minus one. The popup shows jackpot, line win and their sum.
        /// </summary>
        private async Task ShowPopup(long winAmount, int jackpotActualIndex, int countRapidFires)
        {
            // no jackpot show popup
            if (jackpotActualIndex <= 0 || jackpotActualIndex > 10)
                return;

            string stateId;
            long jackpotWin;
            string sceneObject;

            if (jackpotActualIndex > 8)
            {
                var indexScene = GetSceneIndex(winAmount);
                var index = jackpotActualIndex + 4;
                stateId = $"page_{index}_{indexScene}";
                sceneObject = SocialJackpotPopupSceneObject;
                jackpotWin = _jackpotTokenListenerHelper.JackpotPrize;
            }

            else
            {
                var indexScene = GetSceneIndex(winAmount);
                stateId = $"page{indexScene}";
                sceneObject = JackpotPopupSceneObject;
                jackpotWin = (long)_jackpotComponent.Panel.GetActualJackpot(jackpotActualIndex - 1);
            }

            var totalWin = jackpotWin + winAmount;
           
            var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot170JackpotPopup>(sceneObject);
            popup.PreInit(jackpotWin, winAmount, totalWin, countRapidFires);
            popup.SetState(stateId);
            
            // Both balance messages use the token helper's JackpotPrize whichever branch chose the
            // popup.
            MachineEnvironment.EventAggregator
                .SendMessage(new UserStatusMessage((double)(_gameSession.CurrentCoins + _jackpotTokenListenerHelper.JackpotPrize)));

            MachineEnvironment.EventAggregator
                .SendMessage(new UpdateUserBalance(_jackpotTokenListenerHelper.JackpotPrize,  0));

            await _slotPopupController.ShowAsyncV3(popup);
        }
        
        /// <summary>
        /// Scene 2 when there is no line win, otherwise scene 1.
        /// </summary>
        private static byte GetSceneIndex(long winAmount) => winAmount == 0 ? (byte) 2 : (byte) 1;
    }
}
