/*
 * Drives the sticky processor from the game's state machine and the spin runner. When init ends on
 * a restored game that still has respins, the processor's lists are cleared and every pig on the
 * view is queued. Each finished request to stop a respin queues the pigs of the new response. Run
 * then sticks the queued pigs. On the spin where the respin count reaches zero, it also plays the
 * stuck pigs' win animation and removes them. Unload removes any pigs still left.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot242;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot242.Sticky
{
    /// <summary>
    /// The pigs of slot 242's respins stick to the respin lines' engines (all but the regular one): restored with the
    /// respins, stuck once each respin stops, shown winning and taken off when the respins end (287's sticky icon
    /// component, written after it, does the same with its own processor).
    /// </summary>
    internal class Slot242StickyIconComponent : MultiEngineStickyIconComponent, IRunnerComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly Slot242StickyProcessor _processor;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly ActionLauncher _actionLauncher;

        public Slot242StickyIconComponent(Slot242Config slotConfig, IGameStateMachine<SpinResponse> stm, Slot242StickyProcessor processor,
            IResponseProvider<SpinResponse> spinResponse, ActionLauncher actionLauncher)
            : base(slotConfig.Regular.RegularEngineIndex)
        {
            _stm = stm;
            _processor = processor;
            _spinResponse = spinResponse;
            _actionLauncher = actionLauncher;
        }

        public override void Initialize()
        {
            base.Initialize();
            // RotationReelEngines is read after base.Initialize, and the processor builds its
            // sticky holders from them.
            _processor.Initialize(RotationReelEngines);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stm.GetInitGame().Exited += OnInitGameExited;
            _stm.GetMakeRequestToStopRespins().Finished += OnMakeRequestToStopRespinsFinished;
        }

        public override void Unsubscribe()
        {
            if (_stm != null)
            {
                _stm.GetInitGame().Exited -= OnInitGameExited;
                _stm.GetMakeRequestToStopRespins().Finished -= OnMakeRequestToStopRespinsFinished;
            }

            base.Unsubscribe();
        }

        private void OnInitGameExited()
        {
            // Only a game restored inside the respins has pigs to put back. The lists are cleared
            // first, so nothing queued earlier stays.
            if (_spinResponse.Current?.ReSpinCount > 0)
            {
                _processor.InitPigCounters();
                _processor.PreStickIcons();
            }
        }

        private void OnMakeRequestToStopRespinsFinished()
        {
            // Queues the pigs of the new response's view; the processor leaves out pigs already
            // stuck or queued.
            _processor.PreStickIcons();
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            var current = _spinResponse.Current;
            // Skips only when both responses show zero respins. A null previous response does not
            // compare equal to zero, so it does not skip.
            if (current == null || (current.ReSpinCount == 0 && _spinResponse.Previous?.ReSpinCount == 0))
            {
                return;
            }

            // Holds the runner until the sticking and any final win animation are done; Release
            // comes after both awaits.
            awaiter.AddRef();
            await _processor.StickIconsAsync();
            // Zero respins left in the current response marks the last respin: the stuck pigs show
            // their win and are then removed.
            if (current.ReSpinCount == 0)
            {
                await _actionLauncher.StartActionAsync(_processor.GetWinAnimation());
                _processor.UnStickIcons();
            }

            awaiter.Release();
        }

        public override void Unload(LoadContext context)
        {
            // Disposes any pig scenes still on the reels before the base unloads.
            _processor.UnStickIcons();
            base.Unload(context);
        }
    }
}
