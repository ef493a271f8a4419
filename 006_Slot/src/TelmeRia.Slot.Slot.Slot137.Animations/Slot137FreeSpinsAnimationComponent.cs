/*
 * Drives the free-spin and respin animations for a multi-engine slot. Initialize creates an
 * ActionLauncher on the game's frame pulse, looks up scene nodes and the drawable component index,
 * and builds the slot switcher that moves the view between respin and regular modes. The state
 * machine calls the overridden builders for line, scatter, stop and recovery actions. Run compares
 * the respin counts of the previous and current responses and awaits a start, retrigger or stop
 * sequence on the launcher. A start rewrites the respin engines' stopped icons from the current
 * response before it switches modes and shows the counter panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using TelmeRia.Slot.Slot.Slot137.Respins;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot137.Animations
{
    /// <summary>
    /// Also implements IRunnerComponent, whose Run is the entry point for respin transitions.
    /// PreviousResponse, CurrentResponse, _reelEngines and the per-engine configs come from the
    /// base component.
    /// </summary>
    internal class Slot137FreeSpinsAnimationComponent
        : MultiEngineRespinFreeSpinAnimationComponent, IRunnerComponent
    {
        private readonly IAnimMultiReelEngine _animMultiReelEngine;

        protected readonly IList<ILandingAnimator> LandingAnimators;
        protected readonly ISlot137Config SlotConfig;
        protected readonly IRespinHelper RespinHelper;
        protected readonly ISlot137RespinCounterPanel CounterPanel;
        protected readonly ISlot137RespinSoundsProvider RespinSoundsProvider;

        /// <summary>
        /// Engine indexes handed to the slot switcher. The constructor defaults are 4 and 0.
        /// </summary>
        protected readonly int AnimEngineIndex;
        protected readonly int RegularEngineIndex;

        protected IActionSlotSwitcher SlotSwitcher;

        /// <summary>
        /// Runs the respin sequences frame by frame. It is created in Initialize and paused while
        /// the game scene is inactive.
        /// </summary>
        protected Slots.Common.Utils.ActionLauncher ActionLauncher;

        protected SoundPlayerNode AnticipationSound;

        protected ControlNode FreeSpinsStartAnimation;

        /// <summary>
        /// Component index of the drawable icon, resolved once in Initialize and used by
        /// SetRespinViewReels to overwrite icons on stopped entities.
        /// </summary>
        protected Monosyne.Entities.Index DrawIndex;

        /// <summary>
        /// Added to the response's respin count before the count reaches the counter panel, so a
        /// count of 3 is shown as 2.
        /// </summary>
        protected virtual int ReSpinCountCorrection
        {
            get { return -1; }
        }

        protected virtual bool IsRespinsStart
        {
            get { return PreviousResponse.ReSpinCount == 0 && CurrentResponse.ReSpinCount > 0; }
        }

        /// <summary>
        /// Also true at respin start (previous 0, current 3 satisfies it), so Run must test
        /// IsRespinsStart first. During respins a count that rises or stays the same counts as a
        /// retrigger, e.g. 2 to 3 or 3 to 3. A drop from 3 to 2 matches none of the three checks.
        /// </summary>
        protected virtual bool IsRespinsRetrigger
        {
            get { return CurrentResponse.ReSpinCount > 0 && CurrentResponse.ReSpinCount >= PreviousResponse.ReSpinCount; }
        }

        protected virtual bool IsRespinsEnd
        {
            get { return PreviousResponse.ReSpinCount > 0 && CurrentResponse.ReSpinCount == 0; }
        }

        /// <summary>
        /// The mode the switcher returns to when respins end, read from the config through its
        /// ISlotSwitcherConfig view.
        /// </summary>
        protected virtual int SlotModeAfterRespins
        {
            get { return ((ISlotSwitcherConfig)SlotConfig).RegularSlotMode; }
        }

        public Slot137FreeSpinsAnimationComponent(
            Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> stateMachine,
            IAnimMultiReelEngine animMultiReelEngine,
            IList<ILandingAnimator> landingAnimators,
            ISlot137Config slotConfig,
            IRespinHelper respinHelper,
            ISlot137RespinCounterPanel counterPanel,
            ISlot137RespinSoundsProvider respinSoundsProvider,
            int animEngineIndex = 4,
            int regularEngineIndex = 0
        ) : base(stateMachine)
        {
            _animMultiReelEngine = animMultiReelEngine;
            LandingAnimators = landingAnimators;
            SlotConfig = slotConfig;
            RespinHelper = respinHelper;
            CounterPanel = counterPanel;
            RespinSoundsProvider = respinSoundsProvider;
            AnimEngineIndex = animEngineIndex;
            RegularEngineIndex = regularEngineIndex;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Ties the launcher to the frame pulse, so awaited actions advance with game frames.
            ActionLauncher = new Slots.Common.Utils.ActionLauncher(MachineEnvironment.Game.FramePulse);

            DrawIndex = MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            AnticipationSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("anticipationStart").ExtractSound();

            FreeSpinsStartAnimation = MachineEnvironment.SlotScene.FindById<ControlNode>("fs_moonfall_transition");

            SlotSwitcher = CreateSlotSwitcher();

            // Registers a factory, not an action, so the transition animation is built only when
            // the scatter-to-free-spin transition runs.
            _stateMachine.GetScatterToFreeSpin().SetLazyAnimation(GetFreeSpinsDelayAnimation);
        }

        /// <summary>
        /// Initializes the switcher before returning it. The switcher shares the reel engines,
        /// counter panel and slot scene with this component.
        /// </summary>
        protected virtual IActionSlotSwitcher CreateSlotSwitcher()
        {
            var slotSwitcher = new Slot137SlotSwitcher(_reelEngines, CounterPanel, MachineEnvironment.SlotScene, AnimEngineIndex, RegularEngineIndex, SlotConfig);
            slotSwitcher.Initialize();
            return slotSwitcher;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            base.Unsubscribe();
        }

        /// <summary>
        /// ActionLauncher exists only after Initialize, so the null check covers activity changes
        /// before that. Pausing stops the respin sequences while the scene is inactive.
        /// </summary>
        private void OnActiveChanged(Monosyne.Components.GameComponent pulser)
        {
            if (ActionLauncher!=null)
            {
                ActionLauncher.Pause = !pulser.Active;
            }
        }

        /// <summary>
        /// Returns a zero-length action when the transition node was not found, so the transition
        /// still completes. Otherwise it sends the node's state machine the default event first,
        /// then plays its show animation in sequence.
        /// </summary>
        protected virtual AbstractIntervalAction GetFreeSpinsDelayAnimation(SpinResponse current, SpinResponse previous)
        {
            if (FreeSpinsStartAnimation == null)
            {
                return new EmptyIntervalAction(0);
            }

            var seq = new SequenceInterval(
                new FuncIntervalAction(() =>
                    {
                        FreeSpinsStartAnimation.PostStateMachineEvent("default");
                    }),
                FreeSpinsStartAnimation.GetAnimation("show")
            );

            return seq;
        }

        /// <summary>
        /// Plays the free-spin win lines, then switches the animation engine off.
        /// </summary>
        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            return new SeriesAction(
                new Slot137FreeSpinLineAction(
                    MachineEnvironment.ReelEngine,
                    response.WinLines,
                    MachineEnvironment.LineModel,
                    MachineEnvironment.LineRenderObject,
                    spinConfig,
                    MachineEnvironment.FreeSpinSoundModel.GetWinSound()),
                _animMultiReelEngine.DisableAnimEngine);
        }

        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
        {
            // Collects the icon indexes of all scatter icons for the scatter line action.
            var scatterIconsIndexes = MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();
            // Uses the regular spin config and regular sound model even inside the free-spin
            // component. The animation engine is disabled after the line action finishes.
            return new SeriesAction(
                new Slot137ScatterLineAction(
                        MachineEnvironment.ReelEngine,
                        response.ViewReels,
                        response.WinLines,
                        MachineEnvironment.LineModel,
                        MachineEnvironment.LineRenderObject,
                        GetRegularSpinConfig(),
                        "repeated",
                        GetRegularSoundModel().GetWinSound(),
                        GetRegularSoundModel().GetStartSpinSound(),
                        scatterIconsIndexes),
                _animMultiReelEngine.DisableAnimEngine);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            // The landing animators process the response before any stop action is built, because
            // every per-engine stop action below receives the same list.
            GameStateMachine.Stop.ProcessResponse(LandingAnimators);

            // Builds one stop action per engine index, using that engine's sub view reels,
            // free-spin config, anticipation config and anticipator. The utility runs them in
            // parallel with anticipation across engines.
            Func<int, AbstractIntervalAction> slotStopActionFactory = (i) =>
                    new Slot137SlotStopAction(
                        i,
                        _reelEngines[i],
                        _responseHolder.SubViewReels[i],
                        _gameConfigs[i].FreeSpinConfig,
                        _gameConfigs[i].AnticipationConfig,
                        soundModel,
                        MachineEnvironment.AnticipatorActivator[i],
                        LandingAnimators,
                        true,
                        AnticipationSound)
                    ;
            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, slotStopActionFactory);
        }

        /// <summary>
        /// Restores the respin view. The popup-opened and Start messages go out first, then the
        /// mode switch, counter update and panel recovery run in parallel.
        /// </summary>
        protected override AbstractIntervalAction RespinsRecoveryAnimation(SpinResponse current)
        {
            MachineEnvironment.EventAggregator.SendMessage<Shared.Slot.Events.SlotEvents.PopupIsOpened>();
            MachineEnvironment.EventAggregator.SendMessage<Start>();

            var switchAction = SlotSwitcher.GetSwitchAction(GetRespinSlotMode());

            // Wrapped in an action so the counter is set, with the corrected count, when the
            // parallel group runs.
            var updateCounter = new FuncIntervalAction(() => CounterPanel.ManualUpdate(current.ReSpinCount + ReSpinCountCorrection));

            return new ParallelInterval(
                switchAction,
                updateCounter,
                GetPanelRecoveryAction()
            );
        }

        protected virtual AbstractIntervalAction GetPanelRecoveryAction()
        {
            return CounterPanel.GetRecoveryAction();
        }

        protected override AbstractIntervalAction RespinsToMakeRequestAnimation(SpinResponse current)
        {
            // Updates the counter at once, with the corrected count, before the next spin starts.
            CounterPanel.ManualUpdate(current.ReSpinCount + ReSpinCountCorrection, true);
            return CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        protected override AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current)
        {
            return CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        protected override AbstractIntervalAction StopToEndRespinsAnimation(SpinResponse current)
        {
            // A zero-length action, so this transition adds no delay.
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// The order of steps matters. Icons on the respin engines are replaced and their renderers
        /// shown before the mode switch plays. The counter panel is then shown with count, and a
        /// pause taken from the config follows. Each await holds until the launcher finishes that
        /// action.
        /// </summary>
        protected virtual async Task StartRespinsAsync(int count)
        {
            // change view reels
            SetRespinViewReels();
            MachineEnvironment.EventAggregator.SendMessage<Start>();
            RespinSoundsProvider.PlayRespinStartSound();

            // show respin holder
            SetRespinHolderVisible();

            // start respins animation
            int respinSlotMode = GetRespinSlotMode();
            await ActionLauncher.StartActionAsync(SlotSwitcher.GetSwitchAction(respinSlotMode));

            // show counter panel
            await ActionLauncher.StartActionAsync(CounterPanel.GetShowAction(count));

            // RespinCounterUpdateDelay is cast to float to serve as the empty action's duration.
            await ActionLauncher.StartActionAsync(new EmptyIntervalAction((float)SlotConfig.RespinCounterUpdateDelay));
        }

        /// <summary>
        /// Plays the end sound, awaits the final animation, and switches back to
        /// SlotModeAfterRespins. Only then does it announce that the popup closed and the respins
        /// ended.
        /// </summary>
        protected virtual async Task StopRespinsAsync()
        {
            RespinSoundsProvider.PlayRespinEndSound();

            await ActionLauncher.StartActionAsync(GetRespinsFinalAnimation());

            await ActionLauncher.StartActionAsync(SlotSwitcher.GetSwitchAction(SlotModeAfterRespins));

            MachineEnvironment.EventAggregator.SendMessage<Shared.Slot.Events.SlotEvents.PopupIsClosed>();
            MachineEnvironment.EventAggregator.SendMessage<Events.RespinEvents.End>();
        }

        /// <summary>
        /// Sets the counter to the new total with no correction, unlike the recovery and request
        /// paths.
        /// </summary>
        protected virtual Task RetriggerRespins(int count)
        {
            return ActionLauncher.StartActionAsync(CounterPanel.GetManualUpdateAction(count, true));
        }

        /// <summary>
        /// All parts run in parallel. The jackpot-sound slot gets a zero-length action when
        /// IsMegaJackpotWin is false.
        /// </summary>
        protected virtual AbstractIntervalAction GetRespinsFinalAnimation()
        {
            return new ParallelInterval(
                GetFinalMoonAnimation(),
                RespinSoundsProvider.GetPlayRespinFinalSoundAction(),
                IsMegaJackpotWin() ? RespinSoundsProvider.GetPlayJackpotWinSoundAction() : new EmptyIntervalAction(0),
                CounterPanel.GetCompleteAction()
            );
        }

        /// <summary>
        /// False when ProgressiveStates is null or not a List of ProgressiveState, since the as
        /// cast then yields null. Otherwise true if any state has non-null checkpoints.
        /// </summary>
        private bool IsMegaJackpotWin()
        {
            var jackpotCheckpoints = GameStateMachine.Stop.CurrentResponse.ProgressiveStates as List<ProgressiveState>;
            return jackpotCheckpoints?.Any(x => x.checkpoints != null) ?? false;
        }

        /// <summary>
        /// Returns the win animation of the first child of icon 43 on the first respin engine
        /// found. Later respin engines are ignored, and if there is none a zero-length action is
        /// returned.
        /// </summary>
        public virtual AbstractIntervalAction GetFinalMoonAnimation()
        {
            for (var i = 0; i < _reelEngines.Count; i++)
            {
                if (RespinHelper.IsRespinEngine(i))
                {
                    var anim = Slots.Common.Utils.AbstractNodeExtensions.GetAnimation(_reelEngines[i].IconModel.Icon(43).Children[0], "win");
                    return anim;
                }
            }

            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Shows both the icon renderer and the animated icon renderer of every respin engine. The
        /// cast needs the environment to be a MultiEngineMachineEnvironment.
        /// </summary>
        protected void SetRespinHolderVisible()
        {
            var multiParams = (Shared.Slot.MultiEngine.MultiEngineMachineEnvironment)MachineEnvironment;
            for (int i = 0; i < _reelEngines.Count; i++)
            {
                if (RespinHelper.IsRespinEngine(i))
                {
                    var renderer = multiParams.MultiIconRenderObjects[i];
                    var animRenderer = multiParams.MultiAnimIconRenderObjects[i];
                    Shared.Utils.SetVisibility(renderer.Node, true);
                    Shared.Utils.SetVisibility(animRenderer.Node, true);
                }
            }
        }

        /// <summary>
        /// Splits the current response's view reels into each respin engine's sub view through its
        /// reel mapping. For each reel r and row k it writes the icon into the stopped entity's
        /// drawable component, and it skips positions with no stopped entity.
        /// </summary>
        protected void SetRespinViewReels()
        {
            var viewReels = GameStateMachine.Stop.CurrentResponse.ViewReels;

            var multiParams = (Shared.Slot.MultiEngine.MultiEngineMachineEnvironment)MachineEnvironment;
            for (int i = 0; i < _reelEngines.Count; i++)
            {
                if (RespinHelper.IsRespinEngine(i))
                {
                    var engine = _reelEngines[i];
                    var viewReelsForEngine = multiParams.MultiSlotParams.ReelMappings[i].ExtractSubViewReels(viewReels);
                    for (int r = 0; r < viewReelsForEngine.Count; r++)
                    {
                        List<int> iconReels = viewReelsForEngine[r];
                        for (int k = 0; k < iconReels.Count; k++)
                        {
                            var entity = engine.GetStopedEntity(r, k);

                            if (entity == null) continue;
                            var icon = GetIconForReSpins(iconReels[k]);
                            entity.Set(DrawIndex, icon);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the id unchanged, so overrides can map response icons to respin icons.
        /// </summary>
        protected virtual int GetIconForReSpins(int originalId)
        {
            return originalId;
        }

        protected virtual int GetRespinSlotMode()
        {
            return SlotConfig.RespinSlotMode;
        }

        public override void Dispose()
        {
            ActionLauncher?.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// The awaiter reference is added before any await and released after the chosen sequence
        /// finishes, so callers waiting on it see the whole sequence. The branch order matters
        /// because the retrigger test also matches a start. When no branch matches, the reference
        /// is released at once.
        /// </summary>
        public virtual async void Run(Core.Awaiter<bool> awaiter)
        {
            awaiter.AddRef();

            if (IsRespinsStart)
            {
                await StartRespinsAsync(CurrentResponse.ReSpinCount);
            }
            else if (IsRespinsRetrigger)
            {
                await RetriggerRespins(CurrentResponse.ReSpinCount);
            }
            else if (IsRespinsEnd)
            {
                await StopRespinsAsync();
            }

            awaiter.Release();
        }
    }
}
