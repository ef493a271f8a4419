/*
 * Sets the animations of the free spin transitions in the game state machine. Initialize runs the
 * base first, then registers factories that build each animation lazily from the response: the
 * spin start, the reel stop, the win lines and the scatter lines. The enter action of
 * BeginFreeSpins is instead built once at Initialize. Each factory is virtual, and the config and
 * sound model are passed in, so subclasses such as re-spin components reuse them with other
 * configs.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Lines.Animations
{
    /// <summary>
    /// The animations of a free spin: its start, the stop of the reels on the response, its win lines and the scatter
    /// lines that give more free spins, set on the transitions of the game state machine.
    /// </summary>
    public class FreeSpinAnimationComponent : AnimationComponentBase
    {
        public override void Initialize()
        {
            base.Initialize();

            // This transition gets no response, so the start uses the free spins' config directly.
            GameStateMachine.FreeSpinToMakeRequest.SetLazyAnimation(() => CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig));
            GameStateMachine.MakeRequestToStopFreeSpin.SetLazyAnimation(response =>
                CreateSlotStopAction(response, MachineEnvironment.GameConfig.FreeSpinConfig, MachineEnvironment.FreeSpinSoundModel));
            GameStateMachine.StopToFreeSpin.SetLazyAnimation(CreateFreeSpinAnimation);
            GameStateMachine.StopToBeginFreeSpin.SetLazyAnimation(CreateScatterAnimation);
            // Built now, once, not per entry into the state.
            GameStateMachine.BeginFreeSpins.StateEnterAction = GetBeginFreeSpinsEnterAction();
        }

        /// <summary>What runs as the free spins begin: waiting for the reels to stop.</summary>
        protected virtual AbstractIntervalAction GetBeginFreeSpinsEnterAction()
        {
            return new WaitForSlotStop(MachineEnvironment.ReelEngine);
        }

        protected virtual AbstractIntervalAction CreateStartSpinAnimation(ISpinConfig spinConfig)
        {
            return new StartSpinAction(MachineEnvironment.ReelEngine, MachineEnvironment.AnticipatorActivator?.FirstOrDefault(),
                MachineEnvironment.GameConfig.AnticipationConfig, MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(), spinConfig);
        }

        protected virtual AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            return new SequentialAnticipatedSlotStopAction(MachineEnvironment.ReelEngine, response.ViewReels, spinConfig,
                MachineEnvironment.GameConfig.AnticipationConfig, soundModel, MachineEnvironment.AnticipatorActivator?.FirstOrDefault());
        }

        protected virtual AbstractIntervalAction CreateFreeSpinAnimation(SpinResponse response)
        {
            // Goes through BuildFreeSpinLineAction so an override of that method also changes
            // these lines.
            return BuildFreeSpinLineAction(response, MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        /// <summary>
        /// The line action gets no reels, only the engine; spinConfig picks the timing, so callers
        /// can pass another config.
        /// </summary>
        protected virtual AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            return new FreeSpinLineAction(MachineEnvironment.ReelEngine, response.WinLines, MachineEnvironment.LineModel,
                MachineEnvironment.LineRenderObject, spinConfig, MachineEnvironment.FreeSpinSoundModel.GetWinSound());
        }

        protected virtual AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
        {
            // The scatter icons' indexes pick which icons the scatter lines show; the free spins'
            // start sound is passed along with the win sound.
            return new ScatterLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, MachineEnvironment.GameConfig.FreeSpinConfig, "repeated",
                MachineEnvironment.FreeSpinSoundModel.GetWinSound(), MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(),
                MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex));
        }
    }
}
