/*
 * Plays slot 155's free spins and re-spins on top of slot 137's component, with the screen work
 * done by a Slot155SlotSwitcher. CreateSlotSwitcher builds that switcher and hands the base none.
 * The re-spin overrides then build action series from it: start (cover, slot, engine, counter),
 * per-spin counter step, retrigger, recovery and stop. The sticky icon component is switched to
 * run mode both when the re-spins begin and when they are recovered. Line and scatter animations
 * are wrapped so the anim engine is turned off once they finish.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Animations;
using TelmeRia.Slot.Slot.Slot155.Animations.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot155.Animations
{
    /// <summary>
    /// The free spins and the re-spins of slot 155 (and 176): slot 137's (Slot137FreeSpinsAnimationComponent: the stop of
    /// every engine with its landings, the start of the spins, the run on the stop) on slot 155's own switcher
    /// (Slot155SlotSwitcher: the cover, the re-spins slot, its counter panel and music) in place of 137's switcher, counter
    /// panel and sounds: the re-spins begin with the cover and the re-spins slot, count down on the counter and end by
    /// hiding them; the rose icons stick during the re-spins (Slot155StickyIconComponent).
    /// </summary>
    internal class Slot155FreeSpinsAnimationComponent : Slot137FreeSpinsAnimationComponent
    {
        /// <summary>
        /// Supplies the actions that turn the anim engine on and off around the line and scatter
        /// animations.
        /// </summary>
        private readonly AnimMultiReelEngineComponent _animMultiReelEngine;
        private readonly Slot137Config _slotConfig;
        private readonly Slot155StickyIconComponent _stickyIconComponent;

        /// <summary>
        /// Null until CreateSlotSwitcher runs; every re-spin override below dereferences it, so
        /// that call must come first.
        /// </summary>
        private Slot155SlotSwitcher _slotSwitcher;

        /// <summary>
        /// The last three base arguments are passed as null.
        /// </summary>
        public Slot155FreeSpinsAnimationComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            AnimMultiReelEngineComponent animMultiReelEngine,
            IList<ILandingAnimator> landingAnimators,
            Slot137Config slotConfig,
            Slot155StickyIconComponent stickyIconComponent)
            : base(stateMachine, animMultiReelEngine, landingAnimators, slotConfig, null, null, null)
        {
            _animMultiReelEngine = animMultiReelEngine;
            _slotConfig = slotConfig;
            _stickyIconComponent = stickyIconComponent;
        }

        /// <summary>
        /// Read at the moment an animation is built, so it reflects whichever response is current
        /// then; true when that response holds one or more free spins.
        /// </summary>
        private bool IsFreeSpins => CurrentResponse.FreeSpins.Count > 0;

        // slot 155's switcher stands for 137's switcher, counter panel and sounds
        protected override IActionSlotSwitcher CreateSlotSwitcher()
        {
            _slotSwitcher = new Slot155SlotSwitcher(_reelEngines, _slotConfig, MachineEnvironment.SlotScene,
                MachineEnvironment.SoundsScene, MachineEnvironment.ReelEngine.IconModel);
            // Returning null gives the base no switcher; all switching in this class goes through
            // _slotSwitcher.
            return null;
        }

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            // In series, so the anim engine is turned off only after the free spin lines have
            // played.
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
            // The anim engine is switched on before the scatter lines and off after them; the
            // scatter icons go in as their icon indexes, with the regular spin config and sounds.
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

        protected override AbstractIntervalAction MakeRequestToStopBeginRespinsAnimation(SpinResponse current)
        {
            // the spin that begins the re-spins already sticks its roses
            _stickyIconComponent.SetRunMode(true);
            // Run mode is set before the base builds its action, so the stop of that spin already
            // sees it.
            return base.MakeRequestToStopBeginRespinsAnimation(current);
        }

        protected override AbstractIntervalAction RespinsRecoveryAnimation(SpinResponse current)
        {
            _stickyIconComponent.SetRunMode(true);
            // Restores the re-spin screen without the cover steps, passing true where
            // StartRespinsAsync passes false, and shows the counter at the response's remaining
            // ReSpinCount.
            return new SeriesAction(
                _slotSwitcher.GetShowRespinSlotAnimation(true, IsFreeSpins),
                _slotSwitcher.GetEnableRespinEngineAnimation(true),
                _slotSwitcher.GetShowRespinCounterAnimation(current.ReSpinCount, true));
        }

        protected override AbstractIntervalAction RespinsToMakeRequestAnimation(SpinResponse current)
        {
            // Both calls act at once, not as queued actions, so the counter changes before the
            // spin starts.
            _slotSwitcher.StartRespinStepAnimation();
            // Shows the count after this spin, for example ReSpinCount 3 displays 2.
            _slotSwitcher.UpdateRespinCounter(current.ReSpinCount - 1);
            return CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        protected override Task StartRespinsAsync(int count)
        {
            // The cover is initialised outside the series, before any of its animations are built.
            _slotSwitcher.InitCover();
            // Order matters: cover start and transform, then the re-spin slot, its engine, the
            // counter shown and finally set to count.
            return ActionLauncher.StartActionAsync(new SeriesAction(
                _slotSwitcher.GetStartCoverAnimation(),
                _slotSwitcher.GetTransformCoverAnimation(),
                _slotSwitcher.GetShowRespinSlotAnimation(false, IsFreeSpins),
                _slotSwitcher.GetEnableRespinEngineAnimation(true),
                _slotSwitcher.GetShowRespinCounterAnimation(count, false),
                _slotSwitcher.GetInitRespinCounterAnimation(count)));
        }

        protected override Task RetriggerRespins(int count)
        {
            // A retrigger changes only the counter, leaving the cover, slot and engine as they
            // are.
            return ActionLauncher.StartActionAsync(_slotSwitcher.GetUpdateRespinCounterAnimation(count));
        }

        protected override Task StopRespinsAsync()
        {
            // Undoes the start in reverse: completion animation, engine off, then the re-spin slot
            // hidden.
            return ActionLauncher.StartActionAsync(new SeriesAction(
                _slotSwitcher.GetRespinCompleteAnimation(),
                _slotSwitcher.GetEnableRespinEngineAnimation(false),
                _slotSwitcher.GetHideRespinSlotAnimation(IsFreeSpins)));
        }
    }
}
