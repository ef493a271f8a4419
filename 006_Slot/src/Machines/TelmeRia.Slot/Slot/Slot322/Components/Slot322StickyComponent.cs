/*
 * Plays the scatter icon animation each time the reels stop. The handler is attached to the
 * engine's SlotsStoped event in Initialize and detached in Unsubscribe. The two calls must be
 * paired; a second Initialize without Unsubscribe in between attaches the handler twice, and each
 * stop would then animate twice.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot322.StickyIconsModule;
using JetBrains.Annotations;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot322.Components
{
    [UsedImplicitly]
    public class Slot322StickyComponent : SlotComponent
    {
        private readonly IReelEngine _reelEngine;
        private readonly IStageHolder _stageHolder;
        private readonly Slot322StickyIconsController _slot322ScatIconsController;

        public Slot322StickyComponent(
            IReelEngine reelEngine,
            IGameStateMachine<SpinResponse> stm,
            Slot322StickyIconsController slot322ScatIconsController,
            IStageHolder stageHolder)
        {
            _reelEngine = reelEngine;
            _slot322ScatIconsController = slot322ScatIconsController;
            // The stage holder is read at each stop rather than at construction, so the animation
            // gets the token of whatever stage is current when the reels stop.
            _stageHolder = stageHolder;
        }
        
        public override void Initialize()
        {
            base.Initialize();
            _reelEngine.SlotsStoped += ReelEngineOnSlotsStoped;
        }

        public override void Unsubscribe()
        {
            _reelEngine.SlotsStoped -= ReelEngineOnSlotsStoped;
            base.Unsubscribe();
        }

        private async void ReelEngineOnSlotsStoped()
        {
            // The stage's cancellation token lets a stage change stop an animation that is still
            // running.
            await _slot322ScatIconsController.AnimateScatterIconsAsync(_stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
