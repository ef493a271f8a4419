using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using TelmeRia.Slot.Slot.Slot155.Animations.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot155.Animations
{
    /// <summary>
    /// The free spins and the re-spins of slot 155 (and 176), as slot 137's (Slot137FreeSpinsAnimationComponent) but
    /// on slot 155's own switcher (Slot155SlotSwitcher: the cover, the re-spins slot, its counter panel and music):
    /// the re-spins begin with the cover and the re-spins slot, count down on the counter and end by hiding them; the
    /// rose icons stick during the re-spins (Slot155StickyIconComponent).
    /// </summary>
    internal class Slot155FreeSpinsAnimationComponent : MultiEngineRespinFreeSpinAnimationComponent, IRunnerComponent
    {
        private readonly AnimMultiReelEngineComponent _animMultiReelEngine;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly Slot137Config _slotConfig;
        private readonly Slot155StickyIconComponent _stickyIconComponent;

        private Slot155SlotSwitcher _slotSwitcher;
        private Slots.Common.Utils.ActionLauncher _actionLauncher;
        private SoundPlayerNode _anticipationSound;

        public Slot155FreeSpinsAnimationComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            AnimMultiReelEngineComponent animMultiReelEngine,
            IList<ILandingAnimator> landingAnimators,
            Slot137Config slotConfig,
            Slot155StickyIconComponent stickyIconComponent) : base(stateMachine)
        {
            _animMultiReelEngine = animMultiReelEngine;
            _landingAnimators = landingAnimators;
            _slotConfig = slotConfig;
            _stickyIconComponent = stickyIconComponent;
        }

        private bool IsFreeSpins => CurrentResponse.FreeSpins.Count > 0;

        public override void Initialize()
        {
            base.Initialize();

            _actionLauncher = new Slots.Common.Utils.ActionLauncher(MachineEnvironment.Game.FramePulse);
            _anticipationSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("anticipationStart").ExtractSound();
            _slotSwitcher = new Slot155SlotSwitcher(_reelEngines, _slotConfig, MachineEnvironment.SlotScene,
                MachineEnvironment.SoundsScene, MachineEnvironment.ReelEngine.IconModel);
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

        private void OnActiveChanged(Monosyne.Components.GameComponent pulser)
        {
            if (_actionLauncher != null)
            {
                _actionLauncher.Pause = !pulser.Active;
            }
        }

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            return new SeriesAction(
                new Slot155FreeSpinLineAction(
                    MachineEnvironment.ReelEngine,
                    response.ViewReels,
                    response.WinLines,
                    MachineEnvironment.LineModel,
                    MachineEnvironment.LineRenderObject,
                    spinConfig,
                    MachineEnvironment.FreeSpinSoundModel.GetWinSound(),
                    null),
                _animMultiReelEngine.DisableAnimEngine);
        }

        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
        {
            return new SeriesAction(
                _animMultiReelEngine.EnableAnimEngine,
                new Slot155ScatterLineAction(
                    MachineEnvironment.ReelEngine,
                    response.ViewReels,
                    response.WinLines,
                    MachineEnvironment.LineModel,
                    MachineEnvironment.LineRenderObject,
                    GetRegularSpinConfig(),
                    "repeated",
                    GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList()),
                _animMultiReelEngine.DisableAnimEngine);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            Func<int, AbstractIntervalAction> slotStopActionFactory = i =>
                new Slot137SlotStopAction(
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig,
                    _gameConfigs[i].AnticipationConfig,
                    soundModel,
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true,
                    _anticipationSound);

            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, slotStopActionFactory);
        }

        protected override AbstractIntervalAction MakeRequestToStopBeginRespinsAnimation(SpinResponse current)
        {
            // the spin that begins the re-spins already sticks its roses
            _stickyIconComponent.SetRunMode(true);
            return base.MakeRequestToStopBeginRespinsAnimation(current);
        }

        protected override AbstractIntervalAction RespinsRecoveryAnimation(SpinResponse current)
        {
            _stickyIconComponent.SetRunMode(true);
            return new SeriesAction(
                _slotSwitcher.GetShowRespinSlotAnimation(true, IsFreeSpins),
                _slotSwitcher.GetEnableRespinEngineAnimation(true),
                _slotSwitcher.GetShowRespinCounterAnimation(current.ReSpinCount, true));
        }

        protected override AbstractIntervalAction RespinsToMakeRequestAnimation(SpinResponse current)
        {
            _slotSwitcher.StartRespinStepAnimation();
            _slotSwitcher.UpdateRespinCounter(current.ReSpinCount - 1);
            return CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        protected override AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current)
        {
            return CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        protected override AbstractIntervalAction StopToEndRespinsAnimation(SpinResponse current)
        {
            return new EmptyIntervalAction(0);
        }

        private Task StartRespinsAsync(int count)
        {
            _slotSwitcher.InitCover();
            return _actionLauncher.StartActionAsync(new SeriesAction(
                _slotSwitcher.GetStartCoverAnimation(),
                _slotSwitcher.GetTransformCoverAnimation(),
                _slotSwitcher.GetShowRespinSlotAnimation(false, IsFreeSpins),
                _slotSwitcher.GetEnableRespinEngineAnimation(true),
                _slotSwitcher.GetShowRespinCounterAnimation(count, false),
                _slotSwitcher.GetInitRespinCounterAnimation(count)));
        }

        private Task StopRespinsAsync()
        {
            return _actionLauncher.StartActionAsync(new SeriesAction(
                _slotSwitcher.GetRespinCompleteAnimation(),
                _slotSwitcher.GetEnableRespinEngineAnimation(false),
                _slotSwitcher.GetHideRespinSlotAnimation(IsFreeSpins)));
        }

        public override void Dispose()
        {
            _actionLauncher?.Dispose();
            base.Dispose();
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            var current = GameStateMachine.Stop.CurrentResponse;
            var previous = GameStateMachine.Stop.PreviousResponse;

            awaiter.AddRef();

            if (previous.ReSpinCount == 0 && current.ReSpinCount > 0)
            {
                await StartRespinsAsync(current.ReSpinCount);
            }
            else if (current.ReSpinCount > 0 && current.ReSpinCount >= previous.ReSpinCount)
            {
                await _actionLauncher.StartActionAsync(_slotSwitcher.GetUpdateRespinCounterAnimation(current.ReSpinCount));
            }
            else if (previous.ReSpinCount > 0 && current.ReSpinCount == 0)
            {
                await StopRespinsAsync();
            }

            awaiter.Release();
        }
    }
}
