using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Lines.Animations
{
    /// <summary>
    /// The animations of a spin that ends on scatters: the stop of the reels on the response and the scatter win
    /// lines, set on the transitions of the game state machine.
    /// </summary>
    public class ScatterAnimationComponent : AnimationComponentBase
    {
        public override void Initialize()
        {
            base.Initialize();

            GameStateMachine.MakeRequestToStopScatter.SetLazyAnimation(CreateSlotStopAction);
            GameStateMachine.StopToScatter.SetLazyAnimation(BuildScatterLineAnimation);
        }

        protected virtual AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            return new SequentialAnticipatedSlotStopAction(MachineEnvironment.ReelEngine, response.ViewReels, GetRegularSpinConfig(),
                MachineEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator?.FirstOrDefault());
        }

        protected virtual AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            return new ScatterLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated",
                GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
                MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex));
        }
    }
}
