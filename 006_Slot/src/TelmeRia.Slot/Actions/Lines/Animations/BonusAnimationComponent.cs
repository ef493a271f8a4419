using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Lines.Animations
{
    /// <summary>
    /// The animations of a spin that ends on a bonus: the stop of the reels on the response and the bonus win lines,
    /// set on the transitions of the game state machine.
    /// </summary>
    public class BonusAnimationComponent : AnimationComponentBase
    {
        public override void Initialize()
        {
            base.Initialize();

            GameStateMachine.MakeRequestToStopBonus.SetLazyAnimation(CreateSlotStopAction);
            GameStateMachine.StopToBonus.SetLazyAnimation(CreateBonusAnimation);
        }

        protected virtual AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            return new SequentialAnticipatedSlotStopAction(MachineEnvironment.ReelEngine, response.ViewReels, GetRegularSpinConfig(),
                MachineEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator?.FirstOrDefault());
        }

        protected virtual AbstractIntervalAction CreateBonusAnimation(SpinResponse response)
        {
            return new BonusLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated",
                GetRegularSoundModel().GetWinSound(), MachineEnvironment.SlotParams.BonusIcons.Select(icon => icon.IconIndex).ToList());
        }
    }
}
