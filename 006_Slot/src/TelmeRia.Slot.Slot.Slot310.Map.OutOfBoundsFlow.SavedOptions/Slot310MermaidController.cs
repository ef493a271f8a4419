/*
 * Creates the mermaid UI control at initialization, using the current stage's cancellation token,
 * and exposes it as Node for another worker to attach to the scene. RestoreAsync plays a sound and
 * returns the control's restore task. Empty switches the control to its empty animation, and
 * OnDispose disposes the control. Every member uses the control, so each needs initialization to
 * have run first.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot310.Map.Sounds;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Nps;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Map.OutOfBoundsFlow.SavedOptions
{
    public class Slot310MermaidController : ControllerBase
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly Slot310MapSoundController _soundController;
        private Slot310MermaidUiControl _nps;
        /// <summary>
        /// Null until OnInitializeAsync has completed.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode Node => _nps;

        public Slot310MermaidController(
            ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder,
            Slot310MapSoundController soundController)
        {
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
            _soundController = soundController;
        }

        protected override async Task OnInitializeAsync()
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            // Creation is tied to the stage token, not to any call's token.
            _nps = await _controlFactory.CreateAndInitializeAsync<Slot310MermaidUiControl>(token);
        }

        public Task RestoreAsync(CancellationToken token)
        {
            // The sound is triggered just before the restore animation starts and is not awaited.
            _soundController.NpcRestore();
            return _nps.RestoreAsync(token);
        }

        public void Empty()
        {
            _nps.Anim_Empty();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _nps.Dispose();
        }
    }
}
