/*
 * Draws sticky wild entities on the reels during respins and on the paths that recover into
 * respins. A parameterless factory is registered on several state machine transitions. It reads
 * the restored icon indexes from the spin result and builds a zero-length action whose start
 * creates one sticky entity per qualifying reel. A per-reel overload is called by the wild
 * activator when a wild animation stops, and it creates a princess sticky entity through an
 * ActionActivator kept for each reel. Load must run before that overload, because Load sets the
 * game and the activator dictionary. Entering EndOfReSpins removes the WildAnim entities.
 */
using System.Collections.Generic;
using ReelsEngine;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot74
{
    internal class Slot74StickyWildComponent : SlotComponent
    {
        private const int StickyPrincessIconId = 12;
        /// <summary>
        /// A restored icon with this id is drawn as StickyPrincessIconId instead.
        /// </summary>
        private const int WildCorrectIconId = 2;

        private readonly IReelEngine _reelEngine;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        /// <summary>
        /// Icon ids that let a restored position get a sticky entity; other ids are skipped.
        /// </summary>
        private readonly List<int> _stickyWildIndexes;
        /// <summary>
        /// One activator per reel number, created on first use and then reused; every activator is
        /// stopped on unload.
        /// </summary>
        private Dictionary<int, ActionActivator> _stikyActionActivators;
        private Game _game;

        public Slot74StickyWildComponent(IReelEngine reelEngine,
            IGraphicsSlotParams slotParams,
            IGameStateMachine<SpinResponse> stateMachine,
            List<int> stickyWildIndexes)
        {
            _reelEngine = reelEngine;
            _slotParams = slotParams;
            _stateMachine = stateMachine;
            _stickyWildIndexes = stickyWildIndexes;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Each transition receives the factory, not a built action. Only the stop-to-respins
            // transition runs it in sequence; the others run it in parallel.
            _stateMachine.GetStopToEndRespins().AddParallelLazyAnimation(CreateStickyWildAction);
            _stateMachine.GetStopToRespins().AddSequenceLazyAnimation(CreateStickyWildAction);
            _stateMachine.GetInitToRespinsRecovery().AddParallelLazyAnimation(CreateStickyWildAction);
            _stateMachine.GetStopToBeginRespins().AddParallelLazyAnimation(CreateStickyWildAction);
            _stateMachine.GetFreeSpinRecoveryToRespinsRecovery().AddParallelLazyAnimation(CreateStickyWildAction);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetEndOfReSpins().Entered += ReelsGameOnEndReSpins;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetEndOfReSpins().Entered -= ReelsGameOnEndReSpins;
            base.Unsubscribe();
        }

        protected void ReelsGameOnEndReSpins()
        {
            _reelEngine.EntitiesEngine.RemoveEntitiesByFilter("WildAnim");
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _game = context.Game;
            _stikyActionActivators = new Dictionary<int, ActionActivator>();
        }

        public override void Unload(LoadContext context)
        {
            foreach (var stikyAction in _stikyActionActivators)
            {
                stikyAction.Value?.Stop();
            }

            base.Unload(context);
        }

        /// <summary>
        /// Called with a reel number when a wild animation stops. It always draws
        /// StickyPrincessIconId at row 0 of that reel and does nothing while the icon model is
        /// missing.
        /// </summary>
        public void CreateStickyWildAction(int reelNum)
        {
            if (_reelEngine?.IconModel == null)
            {
                return;
            }
            
            var reel = reelNum;
            var action =
                new EmptyIntervalAction(0.0f);
            action.Beginning += () =>
            {
                _reelEngine.CreateStickyWildEntity(reelNum, 0, StickyPrincessIconId, _reelEngine.IconModel);
            };
            // The action lasts as long as the icon's parallel animation, so Done fires when that
            // animation would finish.
            action.DurationInMilliseconds = (_reelEngine.IconModel.Icon(StickyPrincessIconId, true) as ControlNode)
                .CollectParallelAction().DurationInMilliseconds;
            // On completion the reel's activator stops itself, so it can be given a new action on
            // the next call.
            action.Done += () => { _stikyActionActivators[reel]?.Stop(); };
            if (!_stikyActionActivators.ContainsKey(reel))
            {
                _stikyActionActivators.Add(reel, new ActionActivator(_game.FramePulse));
            }

            _stikyActionActivators[reel].Action = action;
            // If machine-wide cancellation has been requested, the action is assigned but not
            // started.
            if (!MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
            {
                _stikyActionActivators[reel].Start();
            }
        }

        /// <summary>
        /// Returns a zero-length empty action when the response has no restored icon indexes, so
        /// the transition still has an action to run.
        /// </summary>
        protected AbstractIntervalAction CreateStickyWildAction()
        {
            var viewReels = SpinResult.viewReels;
            var restoredIconsIndexes = SpinResult.restoredIconsIndexes;
            var restoreAction = new EmptyIntervalAction(0.0f);
            if (restoredIconsIndexes == null)
            {
                return restoreAction;
            }

            return InitStickyWildAction(restoredIconsIndexes, viewReels, restoreAction);
        }

        /// <summary>
        /// Restored indexes are flat positions, row by row, with ReelCount columns: with ReelCount
        /// 5, index 7 gives reel 2 and row 1. Only the first restored index of each reel is
        /// examined, and if its icon is not a sticky id that reel is skipped entirely. Each kept
        /// reel adds a Beginning handler that draws its icon at row 0. The duration ends up as the
        /// animation length of the last kept icon.
        /// </summary>
        protected EmptyIntervalAction InitStickyWildAction(List<int> restoredIconsIndexes, List<List<int>> viewReels, EmptyIntervalAction action)
        {
            var filledReels = new List<int>();
            foreach (var idx in restoredIconsIndexes)
            {
                var ind = idx;
                var reelIndex = ind % _slotParams.ReelCount;
                if (filledReels.Contains(reelIndex))
                {
                    continue;
                }

                filledReels.Add(reelIndex);
                var position = ind / _slotParams.ReelCount;
                var drawIdx = viewReels[position][reelIndex];
                if (!_stickyWildIndexes.Contains(drawIdx))
                {
                    continue;
                }

                if (drawIdx == WildCorrectIconId)
                {
                    drawIdx = StickyPrincessIconId;
                }

                // The handler captures the reelIndex and drawIdx of its own iteration, so each
                // reel keeps its own values.
                action.Beginning += () =>
                {
                    _reelEngine.CreateStickyWildEntity(reelIndex, 0, drawIdx, _reelEngine.IconModel);
                };
                action.DurationInMilliseconds = (_reelEngine.IconModel.Icon(drawIdx, true) as ControlNode)
                    .CollectParallelAction().DurationInMilliseconds;
            }

            return action;
        }
    }
}
