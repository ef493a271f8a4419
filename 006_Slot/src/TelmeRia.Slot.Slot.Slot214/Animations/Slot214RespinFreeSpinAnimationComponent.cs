/*
 * Respin/free-spin animation for Slot214. The transition into respins plays the respin line action
 * and then starts the spin, both using the free-spin config. It also implements ILineAnimator, the
 * interface the preliminary line component awaits: it plays the same line action for the current
 * response on demand, then clears the drawn lines. The action launcher is created in Initialize
 * and disposed with the component.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot214.Animations
{
    internal class Slot214RespinFreeSpinAnimationComponent : MultiEngineRespinFreeSpinAnimationComponent,
        ILineAnimator
    {
        private ActionLauncher _actionLauncher;

        public Slot214RespinFreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine) : base(stateMachine)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // The launcher is bound to the game's frame pulse. ExecuteLineActionAsync depends on
            // it, so it must not be called before Initialize.
            _actionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse);
        }

        /// <summary>
        /// The lines are shown first and the new spin starts only after they finish, because
        /// SequenceInterval runs its actions in order.
        /// </summary>
        protected override AbstractIntervalAction StopToRespinsAnimation(SpinResponse current)
        {
            return new SequenceInterval(
                BuildReSpinLineAction(current, MachineEnvironment.GameConfig.FreeSpinConfig),
                CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig)
            );
        }

        /// <summary>
        /// The returned task comes from the launcher for the whole sequence. The clear step runs
        /// after the line action so no win lines stay on screen once the awaiting caller resumes.
        /// </summary>
        public Task ExecuteLineActionAsync()
        {
            var reSpinLineAction = BuildReSpinLineAction(CurrentResponse, MachineEnvironment.GameConfig.FreeSpinConfig);
            var action = new ClearLinesAction(MachineEnvironment.LineRenderObject);

            return _actionLauncher.StartActionAsync(new SequenceInterval(reSpinLineAction, action));
        }

        public override void Dispose()
        {
            // Null-conditional because Dispose can run on a component whose Initialize never
            // created the launcher.
            _actionLauncher?.Dispose();
            base.Dispose();
        }
    }
}
