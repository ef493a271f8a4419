/*
 * Builds the spin-stop and bonus animations for this slot by overriding two factory methods of the
 * base bonus animation component. The same list of landing animators is first given the Stop state
 * and then handed to the stop action. The bonus animation is a line animation over the bonus
 * icons, except in one bonus room where nothing is animated.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot144;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot154.Animation
{
    internal class Slot154BonusAnimationComponent : BonusAnimationComponent
    {
        /// <summary>
        /// Bonus room id for which CreateBonusAnimation returns a zero-length action instead of a
        /// bonus line animation.
        /// </summary>
        private const int BreakingTilesBonusRoom = 16;

        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot154BonusAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }
        
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Runs before the stop action is built, so the animators already hold the Stop state
            // when the action that drives them receives the same list.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            
            // Only the first anticipator activator is passed; FirstOrDefault gives the type's
            // default value when there is none.
            return new Slot144SlotStopActionWithLanding(
                MachineEnvironment.ReelEngine,
                response.ViewReels,
                GetRegularSpinConfig(),
                MachineEnvironment.GameConfig.AnticipationConfig,
                GetRegularSoundModel(),
                MachineEnvironment.AnticipatorActivator.FirstOrDefault(),
                _landingAnimators,                    
                4);
        }
        
        protected override AbstractIntervalAction CreateBonusAnimation(SpinResponse response)
        {
            if (response.BonusRoom == BreakingTilesBonusRoom)
            {
                // A zero-duration action completes at once, so the caller still gets a valid
                // action with nothing to play.
                return new EmptyIntervalAction(0f);
            }

            // The icon indices of every configured bonus icon are passed so the line action knows
            // which symbols count as bonus symbols.
            return new BonusLineAction(MachineEnvironment.ReelEngine,
                response.ViewReels,
                response.WinLines,
                MachineEnvironment.LineModel,
                MachineEnvironment.LineRenderObject,
                GetRegularSpinConfig(), "repeated",
                GetRegularSoundModel().GetWinSound(),
                MachineEnvironment.SlotParams.BonusIcons.Select(icon => icon.IconIndex).ToList());
        }
    }
}
