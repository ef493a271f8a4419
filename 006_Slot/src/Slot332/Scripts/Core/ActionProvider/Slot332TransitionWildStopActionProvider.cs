/*
 * Builds slot 332's reel stop sequence on the shared stop action builder. Each reel waits 100,
 * stops on its own column of the current response's view reels, waits until it has stopped, and
 * then runs the sticky icon processing for that reel. After the whole slot has stopped, the
 * transition wild process runs, but only if the sticky controller holds any icons. All async steps
 * share the current stage's cancellation token.
 */
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Slot.Slot.Slot332.StickyIcons;
using TelmeRia.Slot.Slot.Slot332.Wild;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot332.ActionProvider
{
    /// <summary>
    /// Stops the reels as <see cref="Slot332RegularStopActionProvider"/> does, sticks each stopped reel's transition
    /// wilds, and when all reels stand flies them to their wild meters (<see cref="Slot332TransitionWildControllerFacade"/>).
    /// </summary>
    public class Slot332TransitionWildStopActionProvider : ISlotActionProvider
    {
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly ISlotStateProvider _stateProvider;
        private readonly IResponseProvider<Slot332MaasSpinModel> _responseProvider;
        private readonly Slot332StickyIconsProcessController _stickyIconsProcessController;
        private readonly Slot332TransitionWildControllerFacade _transitionWildControllerFacade;
        private readonly IStageHolder _stageHolder;

        public Slot332TransitionWildStopActionProvider(IReelEngine reelEngine, IReelSoundModel soundModel,
            ISlotStateProvider stateProvider, IResponseProvider<Slot332MaasSpinModel> responseProvider,
            Slot332StickyIconsProcessController stickyIconsProcessController,
            Slot332TransitionWildControllerFacade transitionWildControllerFacade,
            IStageHolder stageHolder)
        {
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _stateProvider = stateProvider;
            _responseProvider = responseProvider;
            _stickyIconsProcessController = stickyIconsProcessController;
            _transitionWildControllerFacade = transitionWildControllerFacade;
            _stageHolder = stageHolder;
        }

        public AbstractIntervalAction GetAction()
        {
            // Read once per GetAction call, so every step built here is cancelled with the stage
            // that is current at build time.
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            var builder = new SlotStopActionBuilder(_reelEngine, _soundModel)
                .AddReelStopSound()
                .AddReelStopAction((rb, id) => rb.AddDelay(100)
                    .AddReelStop(_responseProvider.Current.ViewReels[id])
                    .AddWaitReelStop()
                    .AddCustom(new LazyTaskAction(t => _stickyIconsProcessController.SingleReelProcessAsync(id, t), token)))
                .AddWaitSlotStop()
                .AddCustom(new LazyTaskAction(t => _stickyIconsProcessController.GetIcons().Count > 0
                    ? _transitionWildControllerFacade.TransitionProcessAsync(t)
                    : Task.CompletedTask, token));

            // During auto spins the stop sound is left as it is; otherwise a fade of the slot stop
            // sound is added at the end.
            return _stateProvider.IsAutospins
                ? builder.Build()
                : builder.AddFadeSlotStopSound().Build();
        }
    }
}
